/*
 * Pairs three colors, for the selected, unselected and inactive states, with an instance under tag
 * 52 that keeps no fields between updates.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(52, "Set menu entry color")]
public sealed partial class GuiSetColorIfMenuEntryIsSelectedData : GuiComponentData
{
    [Tag(1)]
    public Color_s selectedColor;
    [Tag(2)]
    public Color_s unselectedColor;
    [Tag(3)]
    public Color_s inactive;
}
[Tag(52)]
public sealed class GuiSetColorIfMenuEntryIsSelectedInstance : GuiComponentInstanceBase<GuiSetColorIfMenuEntryIsSelectedData>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetColorIfMenuEntryIsSelectedData a) { }
}
