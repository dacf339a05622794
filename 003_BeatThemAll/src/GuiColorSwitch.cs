/*
 * Picks a tint from an ordered list of condition/color pairs. Each update walks colorStateArray
 * and applies the color of every entry whose GuiValueEnum condition holds.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(25, "Color Switch", true)]
    public sealed class GuiColorSwitchData : GuiComponentData
    {
        public sealed class ColorState
        {
            [Tag(1, null, true)]
            [CommonLib.EnumAttribute(true)]
            public GuiValueEnum value;

            [Tag(2, null, true)]
            public CommonLib.Color_s color = CommonLib.Color_s.white;
        }

        /// <summary>
        /// Starts empty, so fresh data runs the loop zero times and leaves the tint alone.
        /// </summary>
        [Tag(1, null, true)]
        public ColorState[] colorStateArray = new ColorState[0];
    }

    [Tag(25, null, true)]
    public sealed class GuiColorSwitchInstance : GuiComponentInstanceBase<GuiColorSwitchData>
    {
        protected sealed override void internal_update(GuiColorSwitchData data)
        {
            // There is no break, so when several conditions hold the last matching entry wins.
            // With no match, the tint keeps its earlier value.
            for (int i = 0; i < data.colorStateArray.Length; ++i)
            {
                GuiColorSwitchData.ColorState state = data.colorStateArray[i];
                if (cond_value(state.value))
                {
                    tint = state.color;
                }

            }
        }
    }
}
