/*
 * Keeps a looping blink timer for a GUI component. The timer advances only while the manager plays
 * animations, and it wraps at blinSpeed, so it cycles within [0, blinSpeed).
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(19, "blink if selected", true)]
    public sealed class GuiBlinkIfSelectedData : GuiComponentData
    {
        [Tag(1, null, true)]
        public float blinkDepth;
        [Tag(2, null, true)]
        public float blinSpeed;
        [Tag(5, null, true)]
        public int spinnerId;
    }

    [Tag(19, null, true)]
    public sealed class GuiBlinkIfSelectedInstance : GuiComponentInstanceBase<GuiBlinkIfSelectedData>
    {
        private float accumlator;
        protected sealed override void internal_update(GuiBlinkIfSelectedData data)
        {
            if (manager.play_animations == true)
            {
                // Example: a timer of 0.45, deltaTime 0.1 and blinSpeed 0.5 give 0.55 % 0.5 =
                // 0.05. A blinSpeed of 0 makes the float remainder NaN.
                accumlator = ((accumlator + engineTime.deltaTime) % data.blinSpeed);
            }
        }
    }
}
