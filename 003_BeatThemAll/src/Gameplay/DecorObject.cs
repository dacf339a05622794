/*
 * Builds and runs a tree of scene decor objects: groups, sprites, animated sprites, lights, zones,
 * scrollers, particle emitters and sounds, whose tagged fields hold their settings.
 * update_parenting walks down from a root and gives each node its parent, its ancestor chain and
 * its index path. On the way back up, each node gets a DecorObjectInstance from make_dynamic, and
 * a Group also hands its written group instance to every descendant. Sprite getters for draw
 * position, color and visibility go through that instance: they recompute when
 * is_my_ancestors_changed is set and otherwise return the last cached value. Because of this,
 * update_parenting or make_dynamic must run before a sprite is drawn or queried. Scroller and
 * Emitter advance with per-frame update calls that take a time step.
 */
using System;
using Diagnostics = System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using System.Collections.Generic;
using CommonLib;
using Math = System.Math;
using System.Linq;

namespace BeatThemAll.Gameplay;

public abstract partial class DecorObject : INamed
{
    [Tag( 1 )]
    public string Name { get => _name; [MethodImpl( MethodImplOptions.NoInlining )] set { _name=value; } }

    [Tag( 2 )]
    public bool visible;

    [Tag( 3 )]
    public BlendModeEnum blend;

    [Tag( 4 )]
    public Color_s color;

    [Tag( 5 )]
    public DecorObject[] childArray;
    #region Optimization junk
    /// <summary>
    /// Set by the parent's update_parenting; nothing here sets it on the root, so it stays null
    /// there.
    /// </summary>
    public DecorObject _parent;
    /// <summary>
    /// Ancestors ordered from the root down to the direct parent. For root R with child A and
    /// grandchild B, B gets [R, A]; the root's own value stays null.
    /// </summary>
    public DecorObject[] _parentArray;
    /// <summary>
    /// Index of each step in its parent's childArray, root first. If A is childArray[0] of the root
    /// and B is childArray[2] of A, B gets [0, 2].
    /// </summary>
    public List<int> _indexList;
    /// <summary>
    /// Holds the cached draw state read by the sprite getters; each make_dynamic call replaces it
    /// with a new instance.
    /// </summary>
    public DecorObjectInstance _dynamicInstance;

    public virtual float ZPlane { [MethodImpl( MethodImplOptions.NoInlining )] get; }
    public virtual bool Visible { [MethodImpl( MethodImplOptions.NoInlining )] get; }

    /// <summary>
    /// Every descendant, depth first: each child comes before its own children.
    /// </summary>
    public virtual List<DecorObject> AllChildren { [MethodImpl( MethodImplOptions.NoInlining )] get
        {
            // A new list is built on every call, and each child's AllChildren recurses, so the
            // cost grows with the size of the subtree.
            var a=new List<DecorObject>();
            if (childArray!=null)
                foreach (var c in childArray)
                {
                    a.Add( c );
                    // Each child is added before its own descendants. For R with children A (which
                    // has B and C) and D, R.AllChildren is [A, B, C, D].
                    a.AddRange( c.AllChildren );
                }
            return a;
        }
    }
    BlendModeEnum DrawBlend { [MethodImpl( MethodImplOptions.NoInlining )] get; }
    public virtual Color_s DrawColor { [MethodImpl( MethodImplOptions.NoInlining )] get; }
    /// <summary>
    /// Write-only and forwarded to the dynamic instance, so setting it before make_dynamic has run
    /// dereferences null.
    /// </summary>
    public BoolOverrideEnum VisibleOverride { [MethodImpl( MethodImplOptions.NoInlining )] set => _dynamicInstance.is_visible_override=value; }

    string _name;

    [MethodImpl( MethodImplOptions.NoInlining )]
    internal virtual void update_parenting()
    {
        // Children learn their parent, their ancestors (root first) and their index path, then
        // their own children do the same; the dynamic instances are made on the way back up, so
        // a node's whole subtree has them once its own update_parenting returns.
        if (childArray!=null)
            for (int i=0; i<childArray.Length; i++)
            {
                var c=childArray[i];
                c._parent=this;
                // Copies the parent's chain and appends the parent. The root has a null chain, so
                // its children get [root].
                c._parentArray=( _parentArray??Array.Empty<DecorObject>() ).Append( this ).ToArray();
                // Each child gets its own copy of the parent's path plus its own index, so
                // siblings never share or change one list.
                c._indexList=new List<int>( _indexList??new List<int>() ) { i };
                c.update_parenting();
            }
        // An existing instance is kept, so calling update_parenting again does not discard its
        // cached state.
        if (_dynamicInstance==null) make_dynamic();
    }
    [MethodImpl( MethodImplOptions.NoInlining )]
    public void make_dynamic()
    {
        // AllChildren is read once here, so the instance keeps the descendant list as it was when
        // make_dynamic ran.
        _dynamicInstance=new DecorObjectInstance
        {
            decorObject=this,
            AllChildren=AllChildren
        };
    }
    #endregion
    [MethodImpl( MethodImplOptions.NoInlining )]
    public virtual void play_animation(string animationName, bool reportMissing)
    {
        // Base decor objects have no animations, so any request is logged as an error naming this
        // object and the animation.
        Diag.error2( this, Diag.cs( animationName ).da( "Does not have animations" ) );
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    protected DecorObject()
        : base()
    {
    }

    [Tag( 10 )]
    public sealed partial class Group
        : DecorObject
    {
        [Tag( 2 )]
        public DecorModifier[] decorModifierArray;

        /// <summary>
        /// The group's own color multiplied by white after the group's modifiers have written to
        /// it.
        /// </summary>
        public sealed override Color_s DrawColor { [MethodImpl( MethodImplOptions.NoInlining )]
            get => color * Color_s.white.GetWrittenBy( decorModifierArray );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        internal sealed override void update_parenting()
        {
            // The base call runs first so that this group and every descendant have a dynamic
            // instance before they are dereferenced below.
            base.update_parenting();

            // A null modifier array becomes emptyModifierArray, so DrawColor and
            // GetWrittenGroupInstance always receive an array.
            decorModifierArray ??= emptyModifierArray;

            // A group with no children still gets its own instance, but has nothing to propagate
            // to.
            if (childArray.IsNullOrEmpty() ) return;

            WrittenGroupInstance w=_dynamicInstance.GetWrittenGroupInstance( decorModifierArray );

            // Every descendant is notified, not just direct children. A nested group already ran
            // its own update_parenting inside the base recursion, so inner groups notify their
            // subtrees before outer groups do.
            foreach (var a in AllChildren)
            {
                a._dynamicInstance.depreciated_at_is_my_ancestors_changed( w );
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public Group()
            : base()
        {
        }
    }

    [Tag( 11 )]
    public partial class Sprite
        : DecorObject
        , ISortedDrawable
    {
        [Tag( 1, "image" )]
        public AssetRef_s<SpriteData> spriteDataRef;

        [Tag( 2 )]
        public IntVec3 position;

        public float rotation;
            
        [Tag( 11 ), Tooltip( "In degrees" )]
        public float Rotation { [MethodImpl( MethodImplOptions.NoInlining )] set => rotation = value; }

        [Tag( 3, "scale multiplier" )]
        public Vec2 scaleMultiplier;

        [Tag( 5 )]
        public bool isAmbiance;

        [Tag( 9 )]
        public bool isReflection;

        [Tag( 10 )]
        [Tooltip("Painted reflections are to patch\nthe transition between 2 horizon planes.")]
        public ReflectionStyleEnum reflectionStyle;

        [Tag( 4 )]
        public bool onGameplayPlane;

        [Tag( 14 )]
        [Tooltip("Can't be combined with isReflection or isAmbiance, should be combined with OnGameplayPlane (for now at least).")]
        public bool isLit;

        [Tag( 16 )]
        [Drag(0.01f, 0f, 1f)]
        [Tooltip("First is the ambiance strength, second is light strength. From 0 to 1.")]
        public Vec2 lightFactors;
            
        [Tag(17, "custom reflection")]
        [Tooltip("When the projected image can't be simply flipped")]
        public AssetRef_s<SpriteData> reflectionSpriteData;
            
        [Tag( 18 )]
        public Vec2 reflectionOffset;
            
        [Tag( 6 )]
        [Drag(1f, 0f, 100f)]
        public Vec2 extend;
            
        [Tag( 8 )]
        [Drag(0.01f, 0f, 0f)]
        [Tooltip("This is essentially a hack, do not abuse.")]
        public float Slope { [MethodImpl( MethodImplOptions.NoInlining )] set => extend.y = -value * extend.x; }
            
        [Tag( 7, "animations" )]
        public DecorSpriteAnimation[] animationArray;

            float ub;
            
        [Tag(13)]
        public bool defaultAnimationEnabled;
        [Tag(19)]
        [Tooltip("to hide/show according to advanced video options")]
        public DetailEnum detail;
        [Tag(20)]
        [CanBeNull] 
        public DecorCondition visibleCondition; 
        #region Optimization junk
        public bool _animationEnabled;
        /// <summary>
        /// Uses the first non-null value among this sprite's isDetail, the sprite data's isDetail,
        /// and none.
        /// </summary>
        public DetailEnum IsDetail { [MethodImpl( MethodImplOptions.NoInlining )] get => isDetail ?? spriteDataRef.Get().data.isDetail ?? DetailEnum.none; }
        /// <summary>
        /// Converts to the fixed-point integer position by scaling by 256; (1.5, 2) becomes (384,
        /// 512).
        /// </summary>
        public Vec2 FloatPosition { [MethodImpl( MethodImplOptions.NoInlining )] set => position=(IntVec3)( value*256 ); }

        [MethodImpl( MethodImplOptions.NoInlining )]
        internal sealed override void update_parenting()
        {
            base.update_parenting();
            // Each refresh of parenting resets animations to the default setting, which undoes an
            // earlier play_animation.
            _animationEnabled=defaultAnimationEnabled;
        }

        public virtual BoundingBox2d_s Bounds { [MethodImpl( MethodImplOptions.NoInlining )]
            get => new( _dynamicInstance.drawPosition, extend );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public virtual void initialize()
        {
            // Each animation gets this sprite as parent and restarts; it runs when the sprite's
            // animations are enabled.
            if (animationArray==null) return;
            foreach (var i in animationArray)
            {
                i._parent=this;
                i.reset();
                // Animations stay disabled unless _animationEnabled is set when initialize runs.
                i._enabled=_animationEnabled;
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public void reset()
        {
            // update_parenting must come first because it sets _animationEnabled, which initialize
            // copies into each animation.
            update_parenting();
            initialize();
        }
        
        [MethodImpl( MethodImplOptions.NoInlining )]
        public override void play_animation(string animationName, bool reportMissing)
        {
            // Animations are enabled even when no name matches.
            _animationEnabled=true;

            if (animationArray==null)
            {
                Diag.error( Diag.cs( animationName ).da( "Does not have animation" ) );
                return;
            }

            bool hit = false;

            foreach (var i in animationArray )
            {
                // The loop stops at the first animation whose names contain the request.
                // Animations before it are disabled and those after it are left as they were; with
                // [A, B, C] and a hit on B, A is disabled, B is enabled and C keeps its state.
                if (i._nameArray.Contains( animationName ) )
                {
                    i._enabled=true;
                    hit=true;
                    break;
                }
                else
                {
                    i._enabled=false;
                }
            }

            if (hit==false) Diag.error( Diag.cs( animationName ).da( "Does not have animation" ) );
        }

        public sealed override float ZPlane { [MethodImpl( MethodImplOptions.NoInlining )]
            get => DrawPosition.z;
        }

        public sealed override Color_s DrawColor {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                // The neutral color depends on the blend: white for multiply, zero otherwise. A
                // non-neutral own color is returned directly.
                Color_s p=blend==BlendModeEnum.multiply
                    ? Color_s.white
                    : Color_s.zero;

                if (color!=p) return color;

                // Next comes the Stage's per-object color, multiply or overlay depending on the
                // blend; if that is neutral too, the instance color is used.
                p=blend==BlendModeEnum.multiply
                    ? Stage.object_color( this )
                    : Stage.object_overlay( this );

                if (p!=(blend==BlendModeEnum.multiply ? Color_s.white : Color_s.zero) ) return p;

                // The group-derived color is rewritten only when an ancestor changed; otherwise
                // the cached value is returned.
                return _dynamicInstance.is_my_ancestors_changed
                    ? _dynamicInstance.WriteDrawColor()
                    : _dynamicInstance._lastDrawColor;
            } 
        }

        public float DrawOrder { [MethodImpl( MethodImplOptions.NoInlining )] get; }

        public float GameplayPlaneDrawOrder { [MethodImpl( MethodImplOptions.NoInlining )] get; }

        /// <summary>
        /// Visibility uses the same cache rule as DrawColor: recompute on ancestor change, else
        /// reuse the last result.
        /// </summary>
        public sealed override bool Visible { [MethodImpl( MethodImplOptions.NoInlining )] 
            get => _dynamicInstance.is_my_ancestors_changed
                ? _dynamicInstance.WriteIsVisible()
                : _dynamicInstance._lastIsVisible;
        }

        public virtual bool Culled { [MethodImpl( MethodImplOptions.NoInlining )] get; }
        #endregion

        [MethodImpl( MethodImplOptions.NoInlining )]
        public Sprite()
            : base()
        {
        }

        public Vec2 Displacement { [MethodImpl( MethodImplOptions.NoInlining )]
            get => default;
        }

        public float SpeedModifier { [MethodImpl( MethodImplOptions.NoInlining )]
            get => default;
        }

        public Vec3 DrawPosition { [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                // The cache is refreshed before it is read, so the returned position reflects any
                // ancestor change.
                if (_dynamicInstance.is_my_ancestors_changed) _dynamicInstance.WriteDrawPosition();

                return _dynamicInstance._lastDrawPosition;
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public virtual void draw(RenderStyleEnum a, bool b = false)
        {
            // Its image at its draw position in the view, tinted by its groups.
            var image = spriteDataRef.Get();
            if (image == null)
            {
                // A sprite whose image fails to resolve logs an error and draws nothing.
                os.error( "WRONG" );
                return;
            }
            // The view-relative position divided by the reference resolution gives a screen
            // fraction. With a reference width of 1920, p.x of 960 and a view left edge of 0, the
            // result is 0.5.
            var pixelSize = new Vec2( (float)global.device.referenceWidth, (float)global.device.referenceHeight );
            var p = DrawPosition;
            image.gui_draw( global_content.spriteBatch, global.device.to_pixels( ( new Vec2( p.x, p.y ) - GameDrawer.ViewTopLeft ) / pixelSize, 0 ), global.device.pixel_scale_factor(), DrawColor );
        }

        public enum ReflectionStyleEnum
            : int
        {
            still
            , ripples
            , interactive
            , count
        }
    }

    [Tag( 12 )]
    [YamlPreviousName( "AnimatedSprite" )]
    public sealed class SpriteAnimation
        : Sprite
    {
        [Tag( 2, "Animated sprite" )]
        public AssetRef_s<AnimatedSpriteData> animatedSpriteDataRef;

        [Tag( 3, "Animation names" )]
        public string[] animationNameArray;

        [Tag( 4 )]
        public bool loop;

            /// <summary>
            /// Created by initialize. Culled and internal_play_animation dereference it, so
            /// initialize must have run past its null check first.
            /// </summary>
            AnimatedSprite _instance;

        [Tag( 7 )]
        [Tooltip("To make sure the animation starts at frame 0. Otherwise it's random.\nRandom by default.")]
        public bool synchronize;

        [Tag( 5 )]
        [Tooltip("Set to true for pigeons and stuff. They'll need an 'Idle' and an 'Active' animation.\nNo logic, everything is in the displacement keys.\nShould be on the Gameplay Plane.")]
        public bool interactive;

        [Tag( 6 )]
        public float interactiveDistance;
            
        [Tag( 9, null, true )]
        [Tooltip("Only when buggy as it can be CPU-intensive")]
        public bool interactiveFallInHoles;

        [Tag( 8 )]
        [Tooltip("For the concert. If the event ID is in the music file, this anim will reset and play.")]
        public int musicSyncId;

            float interactiveSpriteCooldown;
        #region Optimization junk
        public sealed override bool Culled { [MethodImpl( MethodImplOptions.NoInlining )]
            get => _instance.Culled;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public SpriteAnimation()
            : base()
        {
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public sealed override void initialize()
        {
            // Without names, initialization stops and _instance keeps its previous value.
            if (animationNameArray == null)
            {
                Diag.error( "NOOOOO: "+animatedSpriteDataRef.name );
                return;
            }

            // The first listed name is used only when animations are enabled and every listed name
            // is in the current set; otherwise the data's first animation key is used. With names
            // [Idle, Active] and only Idle present, the data's first key is used.
            _instance=new AnimatedSprite(animatedSpriteDataRef.Get().data, _animationEnabled&&animationNameArray.All( x=>Bacon.current.animations.Contains( x ) )
                ? animationNameArray.First()
                : animatedSpriteDataRef.Get().data.animations.First().key, loop, synchronize );

            // An error is logged only when animations are enabled and no listed name exists. A
            // partial match falls back silently.
            if (_animationEnabled&&animationNameArray.Any( x=>Bacon.current.animations.Contains( x ) )==false)
            {
                Diag.error(animationNameArray.il().ja(" ", ".{0}")+" not found in "+animatedSpriteDataRef.Get().id );
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public sealed override void draw(RenderStyleEnum a, bool b = false)
        {
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public sealed override void play_animation(string animationName, bool reportMissing)
        {
            // The requested animationName is not used here; the first listed name found in the
            // current animation set is played. reportMissing only decides whether a complete miss
            // is reported.
            if (animationNameArray.Any( x=>Bacon.current.animations.Contains( x ) ) )
            {
                internal_play_animation( animationNameArray.First( x=>Bacon.current.animations.Contains( x ) ) );
            }
            else
            {
                if (reportMissing) Diag.error( animationNameArray.il().ja(" ", ".{0}")+" not found in "+animatedSpriteDataRef.Get().id );
                // Passing null replays the current animation from frame 0.
                internal_play_animation( null, 0 );
            }
        }
        [MethodImpl( MethodImplOptions.NoInlining )]
        void internal_play_animation(string animationName = null, int startFrame = -1, bool c = false)
        {
            // A null name resolves to the animation the instance is already showing.
            animationName??=_instance.animation_name();

            _animationEnabled=true;

            _instance.play( animationName, loop, synchronize, startFrame );

            _animationEnabled=true;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public void update(float a)
        {
        }
        [MethodImpl( MethodImplOptions.NoInlining )]
        internal void play(string animationName)
        {
            // play never reports a missing animation.
            play_animation( animationName, false );
        }
        #endregion
    }

    [Tag( 13 )]
    public sealed partial class Light
        : DecorObject
    {
        /// <summary>
        /// The light's depth is the z of its position.
        /// </summary>
        public sealed override float ZPlane { [MethodImpl( MethodImplOptions.NoInlining )]
            get => position.z;
        }

        [Drag(0.01f, 0f, 4f)]
        [Tag( 1 )]
        public float intensity;

        [Tag( 2 )]
        public bool castShadows;

        [Tag( 3 )]
        public Color_s shadowColor;

        [Tag( 4 )]
        public Vec3 position;

        [Drag(0.1f, 0f, 32f)]
        [Tag( 5 )]
        public float radius;

        [MethodImpl( MethodImplOptions.NoInlining )]
        public Light()
            : base()
        {
        }
    }

    [Tag( 14 )]
    public sealed partial class Zone
        : DecorObject
    {
        [Tag( 1 )]
        public DecorZoneEnum type;

        [Tag( 3 )]
        public Fix value;

        [Tag( 2 )]
        public Zone_s zone;

        [Tag( 4 )]
        public bool defaultActive;

        [Tag( 5 )]
        public Fix maxWallBounceHeight;

        [Tag( 6 )]
        [CanBeNull]
        public CharacterData.Hit collisionHit;

        [CanBeNull]
        [Tag( 7 )]
        public FunctionData playersHoleNoHurtFunction;

            public int _globalIndex;
        /// <summary>
        /// Returns only defaultActive.
        /// </summary>
        public bool IsActive { [MethodImpl( MethodImplOptions.NoInlining )]
            get => defaultActive; 
        }
        /// <summary>
        /// Floating zones, such as those built by Scroller.fill_the_pool, sit on plane 0; other
        /// zones use the x of their first border point.
        /// </summary>
        public sealed override float ZPlane {[MethodImpl( MethodImplOptions.NoInlining )]  
            get => isFloating
                ? 0f 
                : border[0].x.ToFloat;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public Zone()
            : base()
        {
        }
    }

    [Tag( 15 )]
    public sealed class Scroller
        : Sprite
    {
        [Tag( 1 )]
        [Drag( 1f )] 
        public Vec2 size;

        [Tag( 2 )]
        [Tooltip("pixel / second")]
        public Vec2 speed;

        [Tag( 3 )]
        [Tooltip("minimum/maximum gap, will be somewhere at random")]
        public Vec2 gap;

        [Tag( 4, "Animation name" )]
        [Tooltip("Animation to trigger on spawn")]
        public string animName;

        public List<DecorObject> pool;
        public List<DecorObject> instanceList;

            Vec2 direction;
            Vec2 accumulator;
        public sealed override List<DecorObject> AllChildren { [MethodImpl( MethodImplOptions.NoInlining )]
            get => base.AllChildren.il().aall( DynChildren );
        }
        public List<DecorObject> DynChildren { [MethodImpl( MethodImplOptions.NoInlining )]
            get => instanceList.il().ap( _dynamicInstance ).ToList();
        }

            RandomGenerator random;

            float currentTime;

        [MethodImpl( MethodImplOptions.NoInlining )]
        public void fill_the_pool()
        {

            // Each entry is cast to Sprite, so any other DecorObject in instanceList throws here.
            for (int i=0; i<instanceList.Count; i++)
            {
                var sprite=(Sprite)instanceList[i];

                sprite.make_dynamic();
                sprite._dynamicInstance.parentInstance=_dynamicInstance;

                Zone zone = new();
                zone.isFloating=true;
                zone.orientation=default;
                // The zone covers twice the sprite's extend and is offset back by extend. With
                // extend (10, 5), the offset is (-10, -5) and the box is 20 by 10.
                zone.offset=-sprite.extend;
                zone.border=(Vec2.get_box( sprite.extend*2f ) as QuadDraw).array;

                // make_dynamic replaces _dynamicInstance, so it has to come before parentInstance
                // is assigned; the same holds for sprite above.
                zone.make_dynamic();

                zone._dynamicInstance.parentInstance=sprite._dynamicInstance;
                zone.finalize();

                // The zone's instance is stored on the sprite's instance under the key "zone".
                sprite._dynamicInstance.Facts["zone"]=zone._dynamicInstance;
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public void update(float dt, bool b = false)
        {
            if (instanceList.IsNullOrEmpty()) return;

            foreach (var child in instanceList)
            {
                if (child._dynamicInstance.Zones.TryGetValue( "scroller_zone_picker", out var pickerZone ) )
                {
                    pickerZone.IsActive=0>currentTime;
                }
            }

            // The countdown never goes below zero; with 0.03 left and a dt of 0.05 it becomes 0.
            currentTime=Math.Max( 0f, currentTime-dt );

            // No new zone is picked until the countdown has reached zero.
            if (currentTime>0f) return;

            // Takes the first key containing "scroller_zone_" from each instance's zones and
            // removes duplicates.
            var zoneNames=instanceList.SelectManyFor(x=>x._dynamicInstance.Zones.Keys.FirstOrDefault(key=>key.contains("scroller_zone_")) )
                .Distinct()
                .Except(instanceList.Select(x=>x._dynamicInstance.Zones.TryGetValue( "scroller_zone_picker", out var f ) ? f : null) )
                .ToArray();

            // With no candidate names, currentTime stays at zero, so picking is tried again on the
            // next update.
            if (zoneNames.Any()==false) return;

            // The random name is drawn inside the lambda, so each instance looks up its own pick,
            // and one of the results is then chosen at random.
            var pickedZone=instanceList.SelectManyFor(x=>x._dynamicInstance.Zones.TryGetValue(zoneNames.SelectRandom(),out var f)  ? f : null )
                .SelectRandom();

            pickedZone.IsAncestorActive=true;

        }
        #region Optimization junk
        public sealed override BoundingBox2d_s Bounds { [MethodImpl( MethodImplOptions.NoInlining )]
            get => new( DrawPosition.SubVec2(extend*2), DynChildren.Cast<Sprite>().Max(x => x.position.a2+extend.MulVec2(2)) );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public Scroller()
            : base()
        {
        }
        #endregion
    }

    [Tag( 16 )]
    public sealed class Emitter
        : DecorObject
    {
        [Tag( 1 )]
        public Vec3 position;

        [Tag( 2 )]
        public bool onGameplayPlane;

            /// <summary>
            /// Time left before the emitter may step again.
            /// </summary>
            float _timer;
            /// <summary>
            /// Time accumulated since the last step, which is passed to the emitter instance as its
            /// time step.
            /// </summary>
            float _elapsed;

        [Tag( 5 )]
        public ParticleEmitterData emitterData;

            ParticleEmitterInstance_s _emitterInstance;

        [MethodImpl( MethodImplOptions.NoInlining )]
        public void update(float dt)
        {
            _timer=Maths.ClampMin( _timer-dt, 0 );
            _elapsed+=dt;

            // If the timer has run out but the emitter is culled or has no native pointer,
            // _elapsed is cleared so the skipped time is not replayed later.
            if (_timer!=0||IsCulled||_emitterInstance.pointer==0)
            {
                if (_timer==0) _elapsed=0;
                return;
            }

            // When emitterData.speed is zero the emitter is stepped by a fixed 0.016 instead of
            // the time elapsed since the last step, so its particles still move.
            _emitterInstance.update( emitterData.speed!=0 ? _elapsed : 0.016f, true, _emitterInstance.boundsCenter, _emitterInstance.boundsHalfSize );
            _elapsed=0;
            // Steps at most about 15 times a second. At 60 frames per second that is roughly every
            // fourth frame, with _elapsed near 4 × 1/60.
            _timer=1/15.0f;
        }
        #region Optimization junk
        /// <summary>
        /// Emitters on the gameplay plane are tested against the gameplay-plane visible rectangle;
        /// others use the camera's visible rectangle.
        /// </summary>
        public bool IsCulled { [MethodImpl( MethodImplOptions.NoInlining )]
            get => CullBounds.contains((onGameplayPlane ? Stage.Camera.visibleInGameplayPlane : Stage.Camera.visibleRect).bounds);
        }

        /// <summary>
        /// The radius is maxLifetime × speedMax plus spawnRadius.max, plus cachingDivergence only
        /// when far-field caching is allowed and there are no attractional forces, all scaled by
        /// 1.6. Lifetime 2, speed 50, spawn 10 and no divergence give 110, then 176.
        /// </summary>
        public BoundingBox2d_s CullBounds { [MethodImpl( MethodImplOptions.NoInlining )]
            get => new BoundingBox2d_s( position.wTopDown(), emitterData.maxLifetime.ToFloat * emitterData.speedMax.ToNormalFloat + emitterData.spawnRadius.max.ToFloat + (emitterData.allowFarFieldCaching==false || emitterData.customForces.attractional.Any()
                ? 0f
                : emitterData.cachingDivergence.ToFloat) ).multiply( 1.6f ).contain(Stage.Camera.visibleRect.bounds.fetch()).swap();
        }

        public sealed override float ZPlane { [MethodImpl( MethodImplOptions.NoInlining )]
            get => position.z;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public Emitter()
            : base()
        {
        }
        #endregion
    }

    [Tag( 17 )]
    public sealed class Sound
        : DecorObject
    {
        /// <summary>
        /// A sound's depth is the z of its position.
        /// </summary>
        public sealed override float ZPlane { [MethodImpl( MethodImplOptions.NoInlining )]
            get => position.z;
        }

        [Tag( 1 )]
        public Vec3 position;

        [Tag( 2 )]
        [WwiseEvent] 
        public string ambientSound;

        [MethodImpl( MethodImplOptions.NoInlining )]
        public Sound()
            : base()
        {
        }
    }
}
