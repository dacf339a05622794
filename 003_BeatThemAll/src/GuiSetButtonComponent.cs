/*
 * Pairs data holding a single GuiValueEnum value with an instance under tag 80 that keeps no
 * fields between updates.
 */
using System.Runtime.CompilerServices;
using CommonLib;
using CommonLib.platform;

namespace BeatThemAll;

[Tag(80, "set button")]
public sealed partial class GuiSetButtonData : GuiComponentData
{
    [Tag(1)]
    public GuiValueEnum value;
}


[Tag(80)]
public sealed class GuiSetButtonInstance : GuiComponentInstanceBase<GuiSetButtonData>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetButtonData a) { }
}
