/*
 * Pairs data that selects a boss slot with an instance under tag 87. The instance remembers the
 * previous Character and overrides two hooks, internal_update and
 * internal_after_container_children_update.
 */
using System.Runtime.CompilerServices;
using BeatThemAll.Gameplay;
using CommonLib;
using CommonLib.platform;

namespace BeatThemAll;

[Tag(87, "Set character to boss")]
public sealed class GuiSetCharacterToBossData : GuiComponentData
{
    [Tag(1)]
    [Drag(1, 0, 1, 1)]
    [Tooltip("0:left, 1:right")]
    public int bossId;
}

[Tag(87)]
public sealed class GuiSetCharacterToBossInstance : GuiComponentInstanceBase<GuiSetCharacterToBossData>
{
    /// <summary>
    /// Null until first assigned, as with any reference field.
    /// </summary>
    private Character _prevCharacter;
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetCharacterToBossData a) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_after_container_children_update(GuiSetCharacterToBossData a) { }
}
