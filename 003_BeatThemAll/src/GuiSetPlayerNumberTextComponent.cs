/*
 * Pairs a single screen order number with an instance under tag 50 that keeps no fields between
 * updates.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(50, "Set player number text")]
public sealed partial class GuiSetPlayerNumberTextData : GuiComponentData
{
    [Tag(1)]
    public int screenOrder;
}
[Tag(50)]
public sealed class GuiSetPlayerNumberTextInstance : GuiComponentInstanceBase<GuiSetPlayerNumberTextData>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetPlayerNumberTextData a) { }
}
