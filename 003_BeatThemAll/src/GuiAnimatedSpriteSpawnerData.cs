using CommonLib;
using CommonLib.Collections;
using CommonLib.Inspector;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(47, "Animated sprite spawner", true)]
    public sealed class GuiAnimatedSpriteSpawnerData : GuiComponentData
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
            // Exposes the sprite as reference_context on every update.
            reference_context = instance;
        }

        protected sealed override void internal_draw(GuiAnimatedSpriteSpawnerData data, GuiNodeInstance.DrawingContext_s drawingContext_S)
        {
            // No null check is made here, so instance must be set before the first draw.
            instance.draw(drawingContext_S, false);
        }
    }
}
