/*
 * Spins a GUI component in predraw. While animations play, the spin angle is set to total time
 * times roationSpeed, and rotation becomes that angle plus the quad's own rotation.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(27, "Gui spinner", true)]
    public sealed partial class GuiSpinnerData : GuiComponentData
    {
        [Tag(1, null, true)]
        public float roationSpeed;
        [Tag(2, null, true)]
        public CommonLib.Vec2 origin = new Vec2(.5f, .5f);
    }

    [Tag(27, null, true)]
    public sealed class GuiSpinnerInstance : GuiComponentInstanceBase<GuiSpinnerData>
    {
        /// <summary>
        /// Kept between frames, so with animations off the last angle stays and the spinner holds
        /// still instead of snapping back.
        /// </summary>
        private float _rotation;

        protected sealed override void internal_predraw(GuiSpinnerData data, GuiNodeInstance.DrawingContext_s drawingContext_S)
        {
            if(manager.play_animations == true)
            {
                _rotation = engineTime.totalTime* data.roationSpeed;
            }
            rotation = _rotation + quad.rotation;
        }
    }
}
