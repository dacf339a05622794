/*
 * Quad node: its size is the data's size field, and drawing is passed, with the draw context and
 * this instance, to App.Instance.spriteUiObj.DrawDotQuad.
 */
using CommonLib;
using BeatThemAll.UI;
using Microsoft.Xna.Framework;

namespace BeatThemAll
{
    [Tag(14, "Quad")]
    public sealed class GuiQuadData : GuiNodeData
    {
        [Tag(2)] public Vec2            size;

        /// <summary>
        /// Each call makes a new instance and passes it through init_instance.
        /// </summary>
        public override GuiNodeInstance new_instance() => init_instance(new GuiQuadInstance());
    }

    [Tag(15)]
    public sealed class GuiQuadInstance : GuiNodeInstance
    {
        public sealed override Vec2 LocalSize
        {
            [M(O.NoInlining)] get
            {
                var node = (GuiQuadData)this._data;
                return node.size;
            }
        }
        [M(O.NoInlining)] protected sealed override void internal_draw(GuiNodeInstance.DrawingContext_s context) => 
            App.Instance.spriteUiObj.DrawDotQuad(context, this);
    }
}
