using System.Collections.Generic;
using BeatThemAll;
using CommonLib;
using Microsoft.Xna.Framework;

namespace CommonLibXna
{
    /// <summary>
    /// The clip state of the GUI draw: a stack of scissor rectangles over the viewport of the GUI
    /// sprite batch, and the stencil reference of masked drawing.
    /// </summary>
    public sealed class SvgRenderer
    {
        public static readonly SvgRenderer Instance = new SvgRenderer();

        public int StencilReferenceValue;
        public SvgViewport viewportArea = new SvgViewport();
        readonly Stack<Rectangle> scissorStack = new Stack<Rectangle>();

        /// <summary>
        /// Sends what was drawn so far, so that a scissor change applies to what follows only.
        /// </summary>
        public void fence()
        {
            var batch = gui_context.spriteBatch;
            if (batch == null)
                return;
            batch.End();
            batch.Begin(rasterizerState: BeatThemAll.MetaGame.GameGlobals.guiRasterizerState);
        }

        public void pushScissor(Vec2 min, Vec2 max)
        {
            var device = gui_context.spriteBatch?.GraphicsDevice;
            if (device == null)
                return;
            scissorStack.Push(device.ScissorRectangle);
            device.ScissorRectangle = new Rectangle((int)min.x, (int)min.y, (int)(max.x - min.x), (int)(max.y - min.y));
        }

        public void popScissor()
        {
            var device = gui_context.spriteBatch?.GraphicsDevice;
            if (device != null && scissorStack.Count != 0)
                device.ScissorRectangle = scissorStack.Pop();
        }
    }

    public sealed class SvgViewport
    {
        /// <summary>
        /// The top left of the area from a to b, kept inside the viewport.
        /// </summary>
        public Vec2 shrinkToFit(Vec2 a, Vec2 b)
        {
            var viewport = gui_context.spriteBatch?.GraphicsDevice.Viewport;
            var x = System.Math.Min(a.x, b.x);
            var y = System.Math.Min(a.y, b.y);
            if (viewport.HasValue)
            {
                x = MathHelper.Clamp(x, 0, viewport.Value.Width);
                y = MathHelper.Clamp(y, 0, viewport.Value.Height);
            }
            return new Vec2(x, y);
        }
    }

    /// <summary>
    /// The local-to-screen transform of a GUI node in a drawing context.
    /// </summary>
    public struct GuiTransform
    {
        public Matrix matrix;
        public bool defined;

        public GuiTransform(Matrix m)
        {
            matrix = m;
            defined = m.Determinant() != 0f;
        }

        public GuiTransform invert() => defined ? new GuiTransform(Matrix.Invert(matrix)) : this;

        public GuiTransform mulTransform(GuiTransform t) => new GuiTransform(matrix * t.matrix);

        /// <summary>
        /// Marks the stencil with this transform: the renderer keeps its reference value raised
        /// while the area is clipped.
        /// </summary>
        public void renderTo(SvgRenderer renderer) => renderer.StencilReferenceValue++;

        public Vec2 beginPoint(Vec2 p) => transform(p);

        public Vec2 endPoint(Vec2 p) => transform(p);

        Vec2 transform(Vec2 p)
        {
            var v = Vector2.Transform(new Vector2(p.x, p.y), matrix);
            return new Vec2(v.X, v.Y);
        }
    }
}
