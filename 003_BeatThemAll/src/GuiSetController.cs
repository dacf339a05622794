/*
 * Each update copies the configured controllerId, 0 by default, into mainControllerId and then
 * sets the component hidden.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(82, "Set controller Id", true)]
    public sealed class GuiSetControllerData : GuiComponentData
    {
        [Tag(1, null, true)]
        public int controllerId = 0;
    }

    [Tag(82, null, true)]
    public sealed class GuiSetControllerInstance : GuiComponentInstanceBase<GuiSetControllerData>
    {
        protected sealed override void internal_update(GuiSetControllerData data)
        {
            mainControllerId = data.controllerId;

            hidden = true;
        }
    }
}
