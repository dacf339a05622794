/*
 * Pairs a data class with no fields with an instance under tag 62 that overrides only
 * internal_update and keeps no fields.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(62, "Y offset to playfield")]
public sealed partial class GuiYOffsetToPlayfieldData : GuiComponentData;

[Tag(62)]
public sealed class GuiYOffsetToPlayfieldInstance : GuiComponentInstanceBase<GuiYOffsetToPlayfieldData>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiYOffsetToPlayfieldData a) { }
}
