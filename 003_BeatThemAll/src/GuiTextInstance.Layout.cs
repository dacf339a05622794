using System.Collections.Generic;
using BeatThemAll.MetaGame;
using CommonLib;

namespace BeatThemAll
{
    public partial class GuiTextInstance
    {
        /// <summary>
        /// Sprite fonts whose glyphs are drawn at the smaller size.
        /// </summary>
        static readonly string[] noDoubleSizeGlyphs = { };

        /// <summary>
        /// The gameplay buttons, drawn smaller on Android with a wide font.
        /// </summary>
        static readonly ActionEnum[] buttonActions = { ActionEnum.attack, ActionEnum.jump, ActionEnum.specialAttack, ActionEnum.pickup };

        /// <summary>
        /// The lines of the text.
        /// </summary>
        string[] lines => LocalizedText.Split('\n');

        /// <summary>
        /// The node starts with the text of its data.
        /// </summary>
        public override void transient_init(GuiNodeData data, GuiNodeInstance parent)
        {
            _text = ((GuiTextData)data).text;
        }

        /// <summary>
        /// Where the inline images go (x, y, image scale), laid out again when the text changes.
        /// </summary>
        public List<Vec3> ImageLocations
        {
            get
            {
                var text = LocalizedText;
                if (InsertableArray != null && text != _lastText)
                {
                    _lastText = text;
                    App.Instance.TextInstance = this;
                    fill_imgLocationList(Data.wrap || text.Contains('\n'));
                }
                return _imgLocationList;
            }
        }
    }
}
