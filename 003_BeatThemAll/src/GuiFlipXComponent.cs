/*
 * Pairs a data class with no fields and its instance under tag 86; the instance overrides only
 * internal_update.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(86, "Flip X")]
public sealed class GuiFlipXData : GuiComponentData;

[Tag(86)]
public sealed class GuiFlipXInstance : GuiComponentInstanceBase<GuiFlipXData>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiFlipXData a) { }
}
