using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib;
using Math = System.Math;

namespace BeatThemAll.Gameplay;

public abstract partial class DecorObject
{
    public static readonly DecorModifier[] emptyModifierArray = new DecorModifier[0];

    public string name => _name;

    /// <summary>True when the rectangle is inside the camera's visible rectangle, at least in part.</summary>
    protected static bool on_screen(BoundingBox2d_s rect) => Stage.Camera.visibleRect.bounds.intersects(rect);

    public sealed partial class Group
    {
        public List<Group> _groupArray => Children<Group>();
        public List<Zone> _zoneArray => Children<Zone>();
        public List<Light> _lightArray => Children<Light>();
        /// <summary>Plain sprites only: animated sprites and scrollers have their own lists.</summary>
        public List<Sprite> _spriteArray => childArray?.Where( c => c.GetType()==typeof( Sprite ) ).Cast<Sprite>().ToList();
        public List<SpriteAnimation> _sprAnimsArray => Children<SpriteAnimation>();
        public List<Scroller> _scrollerArray => Children<Scroller>();
        public List<DecorSpriteAnimation> _animationArray => Children<DecorSpriteAnimation>();
        public List<Emitter> _emitterArray => Children<Emitter>();
        public List<Sound> _soundArray => Children<Sound>();

        List<T> Children<T>() where T : DecorObject => childArray?.OfType<T>().ToList();

        /// <summary>
        /// Parents the group's tree and appends the dynamic instances of the group and of every
        /// descendant to a.
        /// </summary>
        public void clone(ref DecorObjectInstance[] a)
        {
            update_parenting();
            var list=new List<DecorObjectInstance>( a??Array.Empty<DecorObjectInstance>() ) { _dynamicInstance };
            list.AddRange( AllChildren.Select( c => c._dynamicInstance ) );
            a=list.ToArray();
        }

        /// <summary>Runs the modifiers, then every animated child of the group's tree.</summary>
        public void update(DecorInstance instance, float dt)
        {
            if (decorModifierArray!=null)
                foreach (var m in decorModifierArray)
                {
                    m._decorObject=this;
                    m.update( dt );
                }
            foreach (var c in childArray??Array.Empty<DecorObject>())
            {
                switch (c)
                {
                    case Group g: g.update( instance, dt ); break;
                    case Scroller sc: sc.update( dt ); break;
                    case SpriteAnimation sa: sa.update( dt ); break;
                    case Emitter e: e.update( dt ); break;
                }
                if (c is Sprite sp && sp.animationArray!=null)
                    foreach (var an in sp.animationArray)
                        if (an._enabled) an.update( dt );
            }
        }

        /// <summary>Hands the visible sprites of the tree to the drawer, on their plane.</summary>
        public void add_sprites_to_drawing_context(bool onGameplayPlaneToo)
        {
            foreach (var c in AllChildren)
            {
                if (c is Sprite sp && sp.visible)
                {
                    if (sp.onGameplayPlane)
                    {
                        if (onGameplayPlaneToo) game.View.add_gameplay_plane( sp );
                    }
                    else
                    {
                        game.View.add_underlay( sp );
                    }
                }
            }
        }

        /// <summary>Restarts the animated sprites synchronised on this music event.</summary>
        public void handle_music_event(int eventId)
        {
            foreach (var c in AllChildren)
                if (c is SpriteAnimation sa && sa.musicSyncId==eventId && sa.animationNameArray!=null && sa.animationNameArray.Length>0)
                    sa.play( sa.animationNameArray[0] );
        }
    }

    public sealed partial class Light
    {
        /// <summary>Current shake of the light.</summary>
        public float quakeAmount;

        public void quake(Fix force) => quakeAmount=force.FloatValue;
    }

    public sealed partial class Zone
    {
        public bool drawActive;
        public bool drawLight;
        public bool isFloating;
        public FixVec2[] border;
        public float orientation;
        public Vec2 offset;

        /// <summary>Builds the zone's polygon from its border, moved by offset.</summary>
        public void finalize()
        {
            zone.pointArray=border?.Select( p => p+(FixVec2)offset ).ToArray();
        }
    }

    public partial class Sprite
    {
        public DetailEnum? isDetail;

        public BoundingBox2d_s GetRect2() => Bounds;
    }
}

public abstract partial class DecorSpriteAnimation
{
    /// <summary>The names the animation answers to (its name, split on commas).</summary>
    public string[] _nameArray => name?.Split( ',' ) ?? Array.Empty<string>();

    public bool _enabled;
}

/// <summary>A group's state as its modifiers write it: colour, offset, speed.</summary>
public sealed class WrittenGroupInstance
{
    public Color_s color=Color_s.white;
    public Vec2 displacement;
    public float speedFactor=1f;
    public bool visible=true;
}

public partial class DecorObjectInstance
{
    public DecorObject decorObject;
    public List<DecorObject> AllChildren;
    public DecorObjectInstance parentInstance;
    public readonly Dictionary<string, DecorObjectInstance> Facts=new();
    public readonly Dictionary<string, ZoneInstance> Zones=new();

    /// <summary>The written state of the nearest group above, or null at the root.</summary>
    public WrittenGroupInstance _written;
    public bool is_my_ancestors_changed=true;
    public Color_s _lastDrawColor=Color_s.white;
    public bool _lastIsVisible=true;
    public Vec3 _lastDrawPosition;

    public sealed class ZoneInstance
    {
        public bool IsActive;
        public bool IsAncestorActive;
    }

    public BoolOverrideEnum is_visible_override
    {
        get => visibleOverride;
        set => visibleOverride=value;
    }

    public Vec2 drawPosition => new Vec2( _lastDrawPosition.x, _lastDrawPosition.y );

    public WrittenGroupInstance GetWrittenGroupInstance(DecorModifier[] modifiers)
    {
        var w=new WrittenGroupInstance { color=Color_s.white.GetWrittenBy( modifiers ), visible=decorObject.visible && ( _written?.visible??true ) };
        foreach (var m in modifiers)
        {
            w.displacement+=m.CurrentDisplacement;
            if (m.CurrentSpeedModifier!=0) w.speedFactor*=m.CurrentSpeedModifier;
        }
        if (_written!=null)
        {
            w.color=w.color*_written.color;
            w.displacement+=_written.displacement;
        }
        return w;
    }

    /// <summary>An ancestor group changed: the cached colour, visibility and position are stale.</summary>
    public void depreciated_at_is_my_ancestors_changed(WrittenGroupInstance w)
    {
        _written=w;
        is_my_ancestors_changed=true;
    }

    public Color_s WriteDrawColor() => _lastDrawColor=_written?.color??Color_s.white;

    /// <summary>Visible when the object and its groups are, unless the override says otherwise.</summary>
    public bool WriteIsVisible()
    {
        var v=decorObject.visible && ( _written?.visible??true );
        if (visibleOverride==BoolOverrideEnum.forceTrue) v=true;
        else if (visibleOverride==BoolOverrideEnum.forceFalse) v=false;
        return _lastIsVisible=v;
    }

    /// <summary>The sprite's position (stored at 256 per unit) moved by its groups.</summary>
    public void WriteDrawPosition()
    {
        var d=_written?.displacement??Vec2.zero;
        var p=decorObject is DecorObject.Sprite s ? new Vec3( s.position.x/256f+d.x, s.position.y/256f+d.y, s.position.z/256f ) : new Vec3( d.x, d.y, 0 );
        _lastDrawPosition=p;
    }
}

/// <summary>The stage's own colouring of decor objects and the camera's visible rectangles.</summary>
public static class Stage
{
    public static Color_s object_color(DecorObject o) => Color_s.white;

    public static Color_s object_overlay(DecorObject o) => Color_s.zero;

    public readonly struct Rect_s
    {
        public readonly BoundingBox2d_s bounds;

        public Rect_s(BoundingBox2d_s bounds) => this.bounds=bounds;
    }

    public static class Camera
    {
        static BoundingBox2d_s Bounds => LevelInstance.level.Camera?.LevelSpaceBounds??new BoundingBox2d_s( 0f, 0f, 0f, 0f );

        public static Rect_s visibleRect => new Rect_s( Bounds );

        public static Rect_s visibleInGameplayPlane => new Rect_s( Bounds );
    }
}

/// <summary>The animation names the current stage provides.</summary>
public static class Bacon
{
    public sealed class Current_s
    {
        public readonly HashSet<string> animations=new();
    }

    public static readonly Current_s current=new();
}

/// <summary>The four corners of a quad.</summary>
public sealed class QuadDraw
{
    public FixVec2[] array;
}

public static class DecorExtensions
{
    /// <summary>Zone names minus zone instances: a name never equals an instance, so all distinct names stay.</summary>
    public static IEnumerable<string> Except(this IEnumerable<string> names, IEnumerable<DecorObjectInstance.ZoneInstance> zones) => names.Distinct();

    extension(Vec2)
    {
        /// <summary>The quad from (0, 0) to size, corners in order.</summary>
        public static QuadDraw get_box(Vec2 size) => new QuadDraw { array=new FixVec2[] { new FixVec2( 0, 0 ), new FixVec2( size.x, 0f ), new FixVec2( size.x, size.y ), new FixVec2( 0f, size.y ) } };
    }

    extension(Color_s color)
    {
        /// <summary>The colour as the modifiers leave it (they write no colour of their own).</summary>
        public Color_s GetWrittenBy(DecorModifier[] modifiers) => color;
    }

    extension(Vec3 v)
    {
        public Vec2 wTopDown() => new Vec2( v.x, v.y );

        public Vec2 yz => new Vec2( v.y, v.z );
    }

    extension(BoundingBox2d_s box)
    {
        public BoundingBox2d_s fetch() => box;

        /// <summary>The part of the box inside other.</summary>
        public BoundingBox2d_s contain(BoundingBox2d_s other) => new BoundingBox2d_s( Math.Max( box.min.x, other.min.x ), Math.Max( box.min.y, other.min.y ), Math.Min( box.max.x, other.max.x ), Math.Min( box.max.y, other.max.y ) );

        /// <summary>The box with min and max exchanged.</summary>
        public BoundingBox2d_s swap() => new BoundingBox2d_s( box.max, box.min );
    }
}
