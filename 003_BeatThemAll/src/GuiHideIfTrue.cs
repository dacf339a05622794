/*
 * Hides a GUI component when its GuiValueEnum conditions hold. It uses the same any-or-all choice
 * as the hide-if-false component, with the result not negated.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(29, "hide if true", true)]
    public sealed class GuiHideIftrueData : GuiComponentData
    {
        [Tag(2, null, true)]
        [CommonLib.EnumAttribute(true)]
        public GuiValueEnum[] value = new GuiValueEnum[] { };

        [Tag(3, null, true), Tooltip("instead it's an AND check", false)]
        public bool or = false;
    }

    [Tag(29, null, true)]
    public sealed class GuiHideIfTrueInstance : GuiComponentInstanceBase<GuiHideIftrueData>
    {
        protected sealed override void internal_update(GuiHideIftrueData data)
        {
            bool _hidden = false;
            // An empty condition list never hides the component, whatever or says.
            if (data.value.Length > 0)
            {
                if (data.or)
                {
                    _hidden = cond_anyValue(data.value);
                }
                else
                {
                    _hidden = cond_allValue(data.value);
                }
            }
            _hidden = (_hidden == true) ? true : false;
            hidden = _hidden;
        }
    }
}
