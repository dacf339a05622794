/*
 * Declares a GUI component with two display options. Each update sets its text to a fixed string,
 * whatever those options hold.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(30, "Show Machine Id Displayable Name", true)]
    public sealed class GuiShowDisplayableNameData : GuiComponentData
    {
        [Tag(1, null, true)]
        public bool playerIdFromSlotContext;

        [Tag(2, null, true), Tooltip("Disabled in code right now.", false)]
        public bool displayPing = false;
    }

    [Tag(30, null, true)]
    public sealed class GuiShowDisplayableNameInstance : GuiComponentInstanceBase<GuiShowDisplayableNameData>
    {
        protected sealed override void internal_update(GuiShowDisplayableNameData data)
        {
            text = "MISSING TEXT";
        }
    }
}
