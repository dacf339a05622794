/*
 * Stores one decor asset: its render settings, its audio names and the tree of decor objects it
 * contains. initialize takes the top-level groups from the stored object array the first time it
 * runs. It then walks every group recursively through add_to_list to rebuild the name lookup, and
 * on_root_asset_modified reruns it whenever the asset changes. AllObjects uses the same walk to
 * flatten every typed array and nested group into one list. play_quake, handle_music_event and
 * add_zones_to_drawing_context pass a call on to the items of one typed array each.
 */
using System.Collections.Generic;
using CommonLib;
using static CommonLib.Misc;
using System.Linq;
using System.Runtime.CompilerServices;
using ProtoBuf;
using System.Security.Cryptography;
namespace BeatThemAll.Gameplay;
using static DecorObject;

[EditableAsset("Decor", "dcr_", "Decors"), ProtoRoot(false)]
public sealed class DecorData : IRootAssetEvents
{
    [Tag(8)] public DecorObject[]? objectArray;
    [Tag(2)] public bool pixelArt = false;
    [Tag(3)] public float scale = 1.0f;
    [Tag(6)] public Vec3 lightAngle = new(-0.6f, 0.6f, 1.2f);
    [Tag(7)] public Color_s shadowColor = Color_s.white;
    [Tag(9)] public PostFxSetting postFx = new()
    {
        brightness = 1,
        saturation = 1,
        exposure = 1,
        contrast = 1,
        vignette = -1,
        chromaticAbberation = -1,
        posterize = -1,
    };
    /// <summary>
    /// The four corners go around a 580 by 170 rectangle: two points at y -30 for x -160 and 420,
    /// then back along y 140.
    /// </summary>
    [Tag(10), Tooltip("These points control the reflection")] public Vec2[] reflectionPlane = [
        new Vec2(-160, -30),
        new Vec2(420, -30),

        new Vec2(420.0f, 140),
        new Vec2(-160.0f, 140)
    ];
    [Tag(11)] public Fix cameraDefaultSizeY = 300;
    [Tag(12), WwiseBank] public string audioBank = "Music";
    [Tag(14)] public bool hitGroundAfterFallInHoleFeedbackActive = true;
    [Tag(13), WwiseEvent] public string hitGroundAfterFallInHoleSound = "Play_Hit_Ground";

    /// <summary>
    /// Name lookup replaced by a new dictionary on each initialize; a name that appears twice keeps
    /// the object visited last.
    /// </summary>
    private Dictionary<string, DecorObject>? _objectByName;

    /// <summary>
    /// Only _groupArray is assigned in this class, by initialize; the walks reach the other arrays
    /// through ?. so any left null are skipped.
    /// </summary>
    public DecorObject.Group[] _groupArray = null!;
    public DecorObject.Zone[] _zoneArray = null!;
    public DecorObject.Light[] _lightArray = null!;
    public DecorObject.Sprite[] _spriteArray = null!;
    public DecorObject.SpriteAnimation[] _sprAnimsArray = null!;
    public DecorObject.Scroller[] _scrollerArray = null!;
    public DecorSpriteAnimation[] _animationArray = null!;
    public DecorObject.Emitter[] _emitterArray = null!;
    public DecorObject.Sound[] _soundArray = null!;
    public int _generation;

    public List<DecorObject> AllObjects
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            // The getter builds a new list on each read. It also passes _objectByName, so when the
            // lookup exists, reading the property rewrites its entries.
            var a = new List<DecorObject>();
            add_to_list(a, _groupArray?.ToList(), _zoneArray?.ToList(), _lightArray?.ToList(), _spriteArray?.ToList(), _sprAnimsArray?.ToList(),
                _scrollerArray?.ToList(), _animationArray?.ToList(), _emitterArray?.ToList(), _soundArray?.ToList(), _objectByName);
            return a;
        }
    }

    /// <summary>
    /// Walks the collections depth-first, adding each object to outList and to objecByName under
    /// its name; either target may be null, which skips it. Each group is added before its
    /// contents, and its contents come before the next group. Example: top-level group G holding
    /// zone Z, plus top-level light L, gives G, Z, L. The remaining kinds follow in the order
    /// zones, lights, sprites, scrollers, animations, emitters, sounds, then sprite animations.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void add_to_list(List<DecorObject>? outList,
        List<DecorObject.Group>? groupList, List<DecorObject.Zone>? zoneList,
        List<DecorObject.Light>? lightList, List<DecorObject.Sprite>? spriteList,
        List<DecorObject.SpriteAnimation>? sprAnimList,
        List<DecorObject.Scroller>? scrollerList,
        List<DecorSpriteAnimation>? animationList, List<DecorObject.Emitter>? emitterList, List<DecorObject.Sound>? soundList,
        Dictionary<string, DecorObject>? objecByName)
    {
        if (groupList != null)
            foreach (var a in groupList)
            {
                outList?.Add(a);
                if (objecByName != null)
                    objecByName[a.name] = a;
                // Recursing with the group's own child collections is what flattens nested groups
                // into the same list and lookup.
                add_to_list(outList, a._groupArray, a._zoneArray, a._lightArray,
                    a._spriteArray, a._sprAnimsArray, a._scrollerArray, a._animationArray,
                    a._emitterArray, a._soundArray, objecByName);
            }

        if (zoneList != null)
            foreach (var a in zoneList)
            {
                outList?.Add(a);
                if (objecByName != null)
                    objecByName[a.name] = a;
            }

        if (lightList != null)
            foreach (var a in lightList)
            {
                outList?.Add(a);
                if (objecByName != null)
                    objecByName[a.name] = a;
            }

        if (spriteList != null)
            foreach (var a in spriteList)
            {
                outList?.Add(a);
                if (objecByName != null)
                    objecByName[a.name] = a;
            }

        if (scrollerList != null)
            foreach (var a in scrollerList)
            {
                outList?.Add(a);
                if (objecByName != null)
                    objecByName[a.name] = a;
            }

        if (animationList != null)
            foreach (var a in animationList)
            {
                outList?.Add(a);
                if (objecByName != null)
                    objecByName[a.name] = a;
            }

        if (emitterList != null)
            foreach (var a in emitterList)
            {
                outList?.Add(a);
                if (objecByName != null)
                    objecByName[a.name] = a;
            }

        if (soundList != null)
            foreach (var a in soundList)
            {
                outList?.Add(a);
                if (objecByName != null)
                    objecByName[a.name] = a;
            }

        // Sprite animations are handled last, after sounds, though they are the fifth collection
        // in the parameter list.
        if (sprAnimList != null)
            foreach (var a in sprAnimList)
            {
                outList?.Add(a);
                if (objecByName != null)
                    objecByName[a.name] = a;
            }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void on_root_asset_modified(string path)
    {
        // Rebuilding on each edit keeps the name lookup in step with the changed asset.
        initialize();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void play_quake(Fix force)
    {
        // Unlike the other fan-out methods, this loop does not check the array for null.
        foreach (var a in _lightArray)
            a.quake(force);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void handle_music_event(int eventId)
    {
        if (_groupArray is not null)
            foreach (var a in _groupArray)
                a.handle_music_event(eventId);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void initialize()
    {
        // The groups come from the stored objects the first time.
        _groupArray ??= objectArray?.OfType<Group>().ToArray() ?? new Group[0];
        // A null outList makes this call fill only the lookup. The assignment inside the argument
        // list creates a fresh dictionary first, so names from a previous state are dropped.
        add_to_list(null, _groupArray?.ToList(), _zoneArray?.ToList(), _lightArray?.ToList(), _spriteArray?.ToList(),
            _sprAnimsArray?.ToList(), _scrollerArray?.ToList(), _animationArray?.ToList(),
            _emitterArray?.ToList(), _soundArray?.ToList(), _objectByName = new());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void add_zones_to_drawing_context(bool drawZone = false, bool drawLight = false)
    {
        // A zone is added only when drawActive is set, and then only if drawZone is requested, or
        // drawLight is requested and the zone's drawLight is set. Example: drawZone false,
        // drawLight true and zone.drawLight false means the zone is not added.
        if (_zoneArray is not null)
            foreach (var zone in _zoneArray)
                if ((drawZone && zone.drawActive) || (drawLight && zone.drawActive && zone.drawLight))
                    game.View.add_shadowMask(zone);
    }
}
