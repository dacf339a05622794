/*
 * Pairs a data type that adds no fields with a component instance whose internal_update does
 * nothing; both are tagged 96.
 */
using CommonLib;

namespace BeatThemAll
{
    [Tag(96, "Show remote player displayable name")]
    public sealed partial class GuiShowRemotePlayerDisplayableNameData : GuiComponentData
    {
        // no extra data
    }

    [Tag(96)]
    public sealed class GuiShowRemotePlayerDisplayableNameInstance : GuiComponentInstanceBase<GuiShowRemotePlayerDisplayableNameData>
    {
        #region Prefab and draw functions
        [M(O.NoInlining)] protected sealed override void internal_update(GuiShowRemotePlayerDisplayableNameData data) { }
        #endregion

    }
}
