/*
 * Per-instance state for one decor object: the DecorObject it was created from, its child
 * instances, runtime components and a visibility override. The Sprite subtype, tagged 4, declares
 * no members of its own.
 */
using System;
using CommonLib;
using static CommonLib.Misc;
using System.Runtime.CompilerServices;
namespace BeatThemAll.Gameplay;
using static DecorObject;

public partial class DecorObjectInstance
{
    /// <summary>
    /// Set only by the constructor that takes a DecorObject; the parameterless constructor leaves
    /// it null.
    /// </summary>
    public readonly DecorObject _data;

    [Tag(1)] public DecorObjectInstance[]? childArray;
    [Tag(2)] public DecorComponentInstance[]? componentArray;

    [Tag(3)] public BoolOverrideEnum visibleOverride;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DecorObjectInstance()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DecorObjectInstance(DecorObject a)
    {
        _data = a;
    }

    [Tag(4)]
    public sealed class Sprite : DecorObjectInstance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sprite()
        {
        }
    }
}
