/*
 * Colours a GUI component after a controller's player. The controller id comes from the data or,
 * when that is negative, from the context's playerId; a negative result, a missing player or an
 * unvalidated one hides the component. An assigned player gives the manager's player color. An
 * unassigned one gives colorIfDisconnected, unless onlyIfConnected is set, in which case the
 * component is hidden. The chosen color goes to both tint and fxColor.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(81, "Set color to controller", true)]
    public sealed partial class GuiSetColorToControllerData : GuiComponentData
    {
        [Tag(1, null, true), Tooltip("-1 for current player context", false)]
        public int controllerId;

        [Tag(2, null, true), Tooltip("Will use the colorIfDisconnected if not connected", false)]
        public bool onlyIfConnected;

        [Tag(3, null, true)]
        public CommonLib.Color_s colorIfDisconnected;
    }

    [Tag(81, null, true)]
    public sealed class GuiSetColorToControllerInstance : GuiComponentInstanceBase<GuiSetColorToControllerData>
    {
        protected sealed override void internal_update(GuiSetColorToControllerData data)
        {
            int controllerId = (data.controllerId < 0) ? context_v.playerId : data.controllerId;
            if (controllerId < 0)
            {
                hidden = true;
                return;
            }

            PlayerBase player = spaceManager.getPlayer(controllerId);
            if (player == null || player.validated == false)
            {
                hidden = true;
                return;
            }

            CommonLib.Color_s c = new Color_s(0);
            if (player.isAssigned == true)
            {
                c = manager.getPlayerColor(controllerId);
            }
            else if(data.onlyIfConnected == false)
            {
                c = data.colorIfDisconnected;
            }
            else
            {
                hidden = true;
                return;
            }

            tint = c;
            fxColor = tint;
        }
    }
}
