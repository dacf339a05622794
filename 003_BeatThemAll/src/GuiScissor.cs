/*
 * Clips a node's drawing to a fixed rectangle. Predraw sets the graphics device's scissor
 * rectangle from scissorRect, truncating each float to int, and postdraw resets it to the whole
 * viewport. The clip takes effect only where the rasterizer state enables scissor testing.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(21, "Scissor", true)]
    public sealed class GuiScissorData : GuiComponentData
    {
        [Tag(1, null, true)]
        public CommonLib.Rect_s scissorRect;
    }


    [Tag(21, null, true)]
    public sealed class GuiScissorInstance : GuiComponentInstanceBase<GuiScissorData>
    {
        protected sealed override void internal_predraw(GuiScissorData data, GuiNodeInstance.DrawingContext_s drawingContext_S)
        {
            drawingContext_S.graphicsDevice.ScissorRectangle = new Rectangle((int)data.scissorRect.x, (int)data.scissorRect.y, (int)data.scissorRect.width, (int)data.scissorRect.height);
        }

        protected sealed override void internal_postdraw(GuiScissorData data, GuiNodeInstance.DrawingContext_s drawingContext_S)
        {
            // Restores the full viewport, not any rectangle that was in place before predraw.
            drawingContext_S.graphicsDevice.ScissorRectangle = new Rectangle(0, 0, drawingContext_S.graphicsDevice.Viewport.Width, drawingContext_S.graphicsDevice.Viewport.Height);
        }
    }
}
