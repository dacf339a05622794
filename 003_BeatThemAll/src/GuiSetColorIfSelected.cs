/*
 * Declares settings for colouring a GUI component by selection. They are a defaultColors switch, a
 * player number, highlighted and selected colors, and a choice between player-slot and menu-entry
 * context. The instance's update has an empty body.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(45, "Set color if selected", true)]
    public sealed partial class GuiSetColorIfSelectedData : GuiComponentData
    {
        [Tag(1, null, true)]
        public bool defaultColors = true;
        [Tag(2, null, true)]
        [CommonLib.DragAttribute(.1f, 0, 4, 1)]
        public int playerNum = 0;

        [Tag(3, null, true)]
        public CommonLib.Color_s highlighted = CommonLib.Color_s.white;

        [Tag(4, null, true)]
        public CommonLib.Color_s selected = CommonLib.Color_s.skyBlue;

        [Tag(5, null, true), Tooltip("Otherwise it uses menu entry context", false)]
        public bool usePlayerSlotContext = true;
    }

    [Tag(45, null, true)]
    public sealed class GuiSetColorIfSelectedInstance : GuiComponentInstanceBase<GuiSetColorIfSelectedData>
    {
        protected sealed override void internal_update(GuiSetColorIfSelectedData data)
        {
        }
    }
}
