/*
 * Styles a GUI component by whether its menu entry is active. Each update picks a validated,
 * selected or unselected style, then eases a horizontal offset in while the entry is active and
 * out while it is not. It then applies the style's font, scale, tint and fx color. While
 * animations play, the style's blink vector also wobbles layerDepth and shrinks scale along a sine
 * cycle.
 */
using System.Linq;
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(41, "Highlight if selected", true)]
    public sealed partial class GuiHighlightIfSelectedData : GuiComponentData
    {
        /// <summary>
        /// One complete look: colors, scale, an optional font and blink settings.
        /// </summary>
        public struct SelectionStyle_s
        {
            [Tag(1, null, true)]
            public CommonLib.Color_s color;

            [Tag(2, null, true)]
            public CommonLib.Color_s fxColor;

            [Tag(3, null, true)]
            public float scale;

            [Tag(4, "override font", true), CommonLib.Tooltip("Leave empty to not override he font.", false)]
            public CommonLib.AssetRef_s<MetaFont> font;

            /// <summary>
            /// x multiplies totalTime inside the cosine and sine, y scales the layerDepth wobble,
            /// and z bounds the scale shrink.
            /// </summary>
            [Tag(5, null, true), Tooltip("Speed (hz), amound (%), smoothness (%)", false)]
            public CommonLib.Vec3 blink;
        }

        /// <summary>
        /// A value of exactly 0 is also the only one that can select the validated style.
        /// </summary>
        [Tooltip("If < 0, takes the menu entry id from context.", false)]
        [Tag(1, null, true)]
        public int menuEntryId;

        /// <summary>
        /// Only this default style carries a nonzero blink; the unselected and validated defaults
        /// leave blink at zero.
        /// </summary>
        [Tag(2, null, true)]
        public SelectionStyle_s selected = new SelectionStyle_s() { color = Color_s.skyBlue, fxColor = Color_s.skyBlue, scale = 1f, blink = new Vec3(3f, .1f, 75f) };

        [Tag(3, null, true)]
        public SelectionStyle_s unselected = new SelectionStyle_s() { color = Color_s.white, fxColor = Color_s.white, scale = 1 };

        [Tag(4, null, true)]
        public float offsetDuration = .1f;

        [Tag(5, null, true)]
        public CurveKeyTypeEnum offsetTweenType = CurveKeyTypeEnum.SIN2;

        [Tag(6, null, true)]
        public CommonLib.Vec2 xOffset = new Vec2(20, 0);

        [Tag(7, null, true)]
        public SelectionStyle_s validated = new SelectionStyle_s() { color = Color_s.green, fxColor = Color_s.skyBlue, scale = 1 };
    }

    [Tag(41, null, true)]
    public sealed class GuiHighlightIfSelectedInstance : GuiComponentInstanceBase<GuiHighlightIfSelectedData>
    {
        /// <summary>
        /// Offset progress, capped at 0.5 while the entry is active.
        /// </summary>
        private float offsetAccum;

        protected sealed override void internal_update(GuiHighlightIfSelectedData data)
        {
            bool isActive = manager.menuEntryIsActive(data.menuEntryId);
            if (isActive)
            {
                offsetAccum = MathExt.min(MathExt.fitTo01(data.offsetDuration, offsetAccum + engineTime.deltaTime), .5f);
            }
            else
            {
                // When inactive it steps back to 0 over offsetDuration: the timer holds a 0..1
                // ratio, so it is taken back to seconds before the step.
                offsetAccum = MathExt.fitTo01(data.offsetDuration, offsetAccum * data.offsetDuration - engineTime.deltaTime);
            }
            // The validated style applies only when the parent context is validated, menuEntryId
            // is 0 and the manager is a SaveSlotBase. Otherwise an active entry takes selected and
            // an inactive one unselected.
            GuiHighlightIfSelectedData.SelectionStyle_s style = (parent.context_v.validated == true && data.menuEntryId == 0 && manager is SaveSlotBase) ? data.validated : ((isActive) ? data.selected : data.unselected);
            // An invalid font reference keeps the current text font.
            if (style.font.isValid == true)
            {
                text_font = style.font;
            }
            // The offset is xOffset scaled by dec_curve of the progress with the chosen tween
            // type.
            quad.position += (data.xOffset * dec_curve(offsetAccum, data.offsetTweenType));
            // Scale is reset from the style before the blink multiplies it, so the shrink does not
            // compound within the update.
            scale = style.scale;
            tint = style.color;
            fxColor = style.fxColor;

            if (manager.play_animations == true)
            {
                // layerDepth also feeds its own phase through layerDepth × 8, so components at
                // different depths blink out of step.
                layerDepth += (math.cos((engineTime.totalTime * style.blink.x) + (layerDepth * 8)) * style.blink.y);
                // The shrink term is clamped to at most blink.z before it is subtracted from 1.
                scale *= (1f - math.clampHi(MathExt.fitTo01(style.blink.z, math.abs(math.sin(engineTime.totalTime * style.blink.x))), style.blink.z));
            }
        }
    }
}
