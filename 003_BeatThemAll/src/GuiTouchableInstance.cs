/*
 * Touch-area component that draws a clipped region. It finds its target node once, lazily. On draw
 * it inverts the current transform and maps the target node's box, from pivot to pivot plus size,
 * through the transform, shrunk to the viewport. It renders the transform times its inverse
 * between a pushed and a popped scissor, and puts the stencil reference value back in a finally
 * block.
 */
using System;
using CommonLib;
using Math = CommonLib.Math;

namespace BeatThemAll
{
    [Tag(95)]
    public sealed class GuiTouchableInstance : GuiComponentInstanceBase<GuiTouchableData>
    {
        GuiNodeInstance cachedParentToTouch;

        /// <summary>
        /// Computed on first read; if no target is found the assert fires, and the next read
        /// searches again.
        /// </summary>
        GuiNodeInstance parentToTouch { [M(O.NoInlining)] get { if(cachedParentToTouch == null) ComputeParentToTouch();  return cachedParentToTouch; } }
        
        [M(O.NoInlining)] void ComputeParentToTouch()
        {
            cachedParentToTouch = findTouchTarget();
            
            logger.Assert(cachedParentToTouch != null, "GuiTouchableInstance without target touch area or parent");
        }
        public int menuEntryId;
        CommonLib.BoundingBox2d_s scissorArea = new(); // optimization

        #region prefab and draw functions
        [M(O.NoInlining)] protected sealed override void internal_touch_update(GuiTouchableData data) { }
        [M(O.NoInlining)] protected sealed override void internal_draw (GuiTouchableData data, GuiNodeInstance.DrawingContext_s context)
        {
            var saveMaskCount = context.svgRenderer.StencilReferenceValue;
            try
            {
                var inverseTransform = context.Transform.invert();
                // A non-invertible transform only triggers the assert, and drawing goes on.
                logger.Assert(inverseTransform.defined, "Degenerate matrix");

                get_scissor_area(out var area, context);

                context.svgRenderer.fence();
                context.svgRenderer.pushScissor(area.Vec2Min, area.Vec2Max);

                context.Transform.mulTransform(inverseTransform).renderTo(context.svgRenderer);

                context.svgRenderer.fence();
                context.svgRenderer.popScissor();

            }
            finally
            {
                // Runs even when drawing throws, so this node leaves the stencil reference
                // unchanged for later nodes.
                context.svgRenderer.StencilReferenceValue = saveMaskCount;
            }

        }
        [M(O.NoInlining)] void get_scissor_area(out BoundingBox2d_s result, GuiNodeInstance.DrawingContext_s context)
        {
            var size = node.LocalSize;

            var pivot = node.LocalPivot;
            // The area is written into the scissorArea field and then handed out through result.
            this.scissorArea.setVec2TopLeft(context.svgRenderer.viewportArea.shrinkToFit(context.Transform.beginPoint(pivot), context.Transform.endPoint(pivot + size)));
            result = this.scissorArea;
        }
        
        #endregion
    }
}
