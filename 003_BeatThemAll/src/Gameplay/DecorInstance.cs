/*
 * Runtime state for one decor built from a shared DecorData. The constructor has each top-level
 * group clone itself into objectArray, and update and sprite drawing are handed to the data's
 * groups, with update also receiving this instance.
 */
using System.Collections.Generic;
using CommonLib;
using System.Runtime.CompilerServices;
using static CommonLib.Misc;
namespace BeatThemAll.Gameplay;
using static DecorObject;

public sealed class DecorInstance
{
    public readonly DecorData _data;
    public readonly int _generation;

    [Tag(1)] public List<DecorObject.Light>? dynLightList;
    [Tag(2)] public List<DecorObject.Sprite>? dynSpriteList;
    [Tag(3)] public List<DecorObject.SpriteAnimation>? dynSprAnimsList;
    [Tag(4)] public List<DecorSpriteAnimation>? dynAnimationList;
    [Tag(6)] public DecorObjectInstance[]? objectArray;
    [Tag(5)] public float quakeAmount;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DecorInstance()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DecorInstance(DecorData data)
    {
        _data = data;
        // The loop reads data._groupArray, which is assigned only in DecorData.initialize, so
        // initialize must have run before this constructor.
        foreach (var group in data._groupArray)
            group.clone(ref objectArray);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void update(float dt)
    {
        // Groups receive this instance, so their per-instance state lives here rather than in the
        // shared data.
        foreach (var group in _data._groupArray)
            group.update(this, dt);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void add_sprites_to_drawing_context()
    {
        foreach (var group in _data._groupArray)
            group.add_sprites_to_drawing_context(true);
    }
}
