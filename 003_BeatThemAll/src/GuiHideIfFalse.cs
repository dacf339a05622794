/*
 * Hides a GUI component unless its GuiValueEnum conditions hold. With or set, any one true
 * condition keeps it shown; otherwise every condition must be true.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(34, "hide if false", true)]
    public sealed class GuiHideIfFalseData : GuiComponentData
    {
        [Tag(1, null, true)]
        [CommonLib.EnumAttribute(true)]
        public GuiValueEnum[] value = new GuiValueEnum[] { };

        [Tag(2, null, true), Tooltip("instead it's an AND check", false)]
        public bool or = false;
    }

    [Tag(34, null, true)]
    public sealed class GuiHideIfFalseInstance : GuiComponentInstanceBase<GuiHideIfFalseData>
    {
        protected sealed override void internal_update(GuiHideIfFalseData data)
        {
            bool _hidden = false;
            // An empty condition list leaves the component shown, whatever or says.
            if (data.value.Length > 0)
            {
                if (data.or)
                {
                    _hidden = !cond_anyValue(data.value);
                }
                else
                {
                    _hidden = !cond_allValue(data.value);
                }
            }
            _hidden = (_hidden == true) ? true : false;
            hidden = _hidden;
        }
    }
}
