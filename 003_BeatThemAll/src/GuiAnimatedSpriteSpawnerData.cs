/*
 * Wraps one AnimatedSprite as a GUI component. Each update hands that sprite to reference_context,
 * and each draw renders it with draw_ex at the drawing context's position, offset and color.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(47, "Animated sprite spawner", true)]
    public sealed partial class GuiAnimatedSpriteSpawnerData : GuiComponentData
    {
        [Tag(1, null, true)]
        public CommonLib.AssetRef_s<AnimatedSpriteData> dataRef;
    }

    [Tag(47, null, true)]
    public sealed class GuiAnimatedSpriteSpawnerInstance : GuiComponentInstanceBase<GuiAnimatedSpriteSpawnerData>
    {
        private AnimatedSprite instance;

        protected sealed override void internal_update(GuiAnimatedSpriteSpawnerData data)
        {
            reference_context = instance;
        }

        protected sealed override void internal_draw(GuiAnimatedSpriteSpawnerData data, GuiNodeInstance.DrawingContext_s drawingContext_S)
        {
            // The 2D context position is widened to a Vec3 with z fixed at 0.
            instance.draw_ex(new Vec3(drawingContext_S.position.x, drawingContext_S.position.y, 0f), drawingContext_S.offset, drawingContext_S.color);
        }
    }
}
