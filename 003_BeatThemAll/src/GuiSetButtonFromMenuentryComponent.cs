/*
 * Pairs a data class with no fields with an instance under tag 83 that holds no fields, so nothing
 * is carried from one update to the next.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using CommonLib;
using CommonLib.platform;

namespace BeatThemAll;

[Tag(83, "set button from MenuEntry")]
public sealed partial class GuiSetButtonFromMenuentryData : GuiComponentData;


[Tag(83)]
public sealed class GuiSetButtonFromMenuentryInstance : GuiComponentInstanceBase<GuiSetButtonFromMenuentryData>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetButtonFromMenuentryData a) { }
}
