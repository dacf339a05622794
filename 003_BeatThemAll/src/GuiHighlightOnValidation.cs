/*
 * Shows a GUI component only while the current player's action system maps the configured action.
 * While shown, it applies a fixed scale and color plus the cosine depth wobble and sine scale
 * shrink also used for highlighting selections. Here the blink runs whether or not the manager
 * plays animations.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(68, "Highlight on validation", true)]
    public sealed class GuiHighlightOnValidationData : GuiComponentData
    {
        [Tag(1, null, true)]
        public ActionEnum action;

        [Tag(2, null, true), Tooltip("Speed (hz), amound (%), smoothness (%)", false)]
        public CommonLib.Vec3 blink;
        [Tag(3, null, true)]
        public CommonLib.Color_s color;

        [Tag(4, null, true)]
        public float scale;
    }

    [Tag(68, null, true)]
    public sealed class GuiHighlightOnValidationInstance : GuiComponentInstanceBase<GuiHighlightOnValidationData>
    {
        protected sealed override void internal_update(GuiHighlightOnValidationData data)
        {
            PlayerBase player = manager.getCurrentPlayer();
            // A missing current player also hides the component.
            if (player == null || player.actionSystem.isMappingAction(data.action) == false)
            {
                hidden = true;
                return;
            }
            hidden = false;

            scale = data.scale;
            color = data.color;
            
            layerDepth += (math.cos((engineTime.totalTime * data.blink.x) + (layerDepth * 8))*data.blink.y);
            scale *= (1f- math.clampHi(MathExt.fitTo01(data.blink.z, math.abs(math.sin(engineTime.totalTime * data.blink.x))), data.blink.z));
        }
    }
}
