/*
 * Pairs data holding one animation name string, null unless set, with an instance under tag 48
 * that keeps no fields of its own.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(48, "set sprite for character selection")]
public sealed class GuiSetAnimatedSpriteForPlayerSelectionData : GuiComponentData
{
    [Tag(2)]
    public string animationName;
}

[Tag(48)]
public sealed class GuiSetAnimatedSpriteForPlayerSelectionInstance : GuiComponentInstanceBase<GuiSetAnimatedSpriteForPlayerSelectionData>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetAnimatedSpriteForPlayerSelectionData a) { }
}
