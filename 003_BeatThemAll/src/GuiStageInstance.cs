/*
 * 'New Stage' text node. The data adds in and out animation styles and a pause fraction to text
 * data. The instance shows and measures _text and renders it through
 * App.Instance.TextMeshes.RenderText.
 */
using CommonLib;
using Microsoft.Xna.Framework;

namespace BeatThemAll
{
    [Tag(12, "'New Stage' Text")]
    public sealed partial class GuiStageData : GuiTextData
    {
        [Tag(4)] public AnimStyleEnum styleIn;
        [Tag(5)] public AnimStyleEnum styleOut;
        [Tag(6)][Drag(0.01f, 0f, 1f, 1f)][Tooltip("Fraction of the time spent pausing.", false)] public float pause;

        public override GuiNodeInstance new_instance() => init_instance(new GuiStageInstance());
        
        public enum AnimStyleEnum
        {
            sor1,
            sor1bounce,
            sor2,
            sor3in,
            sor3out,
            count, // max
        }
    }
    
    [Tag(13)] 
    public sealed class GuiStageInstance : GuiTextInstance
    {

        #region Visual
        /// <summary>
        /// Returns _text unchanged, skipping the translation and upper-casing done by
        /// GuiTextInstance.
        /// </summary>
        public sealed override string LocalizedText => _text;

        public sealed override Vec2 LocalSize
        {
            [M(O.NoInlining)] get
            {
                var node   = (GuiStageData)this._data;
                // Measured with the data's font even when _fontOverride is set.
                return node.font.value.fontData.Measure(_text);
            }
        }

        [M(O.NoInlining)] protected sealed override void internal_draw(GuiNodeInstance.DrawingContext_s context) => App.Instance.TextMeshes.RenderText(context, this);
        #endregion

    }
}
