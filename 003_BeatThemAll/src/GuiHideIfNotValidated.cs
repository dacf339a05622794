/*
 * Each update sets the component's hidden flag to true, whatever the player number in its data
 * holds.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(31, "hide if not validated", true)]
    public sealed class GuiHideIfNotValidatedData : GuiComponentData
    {
        [Tag(1, null, true), Tooltip("-1: any", false)]
        public int playerNum = 0;
    }

    [Tag(31, null, true)]
    public sealed class GuiHideIfNotValidatedInstance : GuiComponentInstanceBase<GuiHideIfNotValidatedData>
    {
        protected sealed override void internal_update(GuiHideIfNotValidatedData data)
        {
            hidden = true;
        }
    }
}
