/*
 * Pairs a data class with no fields with an instance under tag 93 whose only state, wasHidden,
 * starts false and persists between updates.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(93, "Set menu entry to submenu entry")]
public sealed class GuiSetMenuEntryToSubMenuEntryData : GuiComponentData;

[Tag(93)]
public sealed class GuiSetMenuEntryToSubMenuEntryInstance : GuiComponentInstanceBase<GuiSetMenuEntryToSubMenuEntryData>
{
    private bool wasHidden = false;
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetMenuEntryToSubMenuEntryData a)
    {

    }
}
