/*
 * Renders GUI text, flat quads and 2-slice sprites through the shared gui_context sprite batch,
 * each method returning without drawing when that batch is null. Position is context.position plus
 * context.offset; scale, rotation and tint come from the same drawing context, with colors
 * premultiplied for drawing.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeatThemAll.UI
{
    /// <summary>
    /// Draws the text nodes with the GUI sprite batch. A font whose art is missing draws nothing.
    /// </summary>
    public sealed class TextMeshes
    {
        public void RenderText(GuiNodeInstance.DrawingContext_s context, GuiTextInstance text)
        {
            var batch = gui_context.spriteBatch;
            var font = text.MetaFont;
            if (batch == null || font == null)
                return;
            var position = context.position + context.offset;
            var scale = new Vector2(context.scale.x, context.scale.y);
            var color = context.color.to_Color_premultiplied();
            var images = text.ImageLocations;
            var spriteFont = font.fontData.SpriteFont;
            if (spriteFont != null)
                batch.DrawString(spriteFont, text.LocalizedText, new Vector2(position.x, position.y), color, context.rotation, Vector2.Zero, scale, SpriteEffects.None, 0f);
            // Inline images come from the instance's insertable array, or the text data's when
            // that is null; entry i pairs with image location i, whose x and y are offsets scaled
            // by context.scale and z an extra size factor. With scale 2 and location (10, 4, 0.5),
            // the sprite draws at position + (20, 8) with size 1.
            var insertables = text._insertableArray ?? text.Data.imageArray;
            // The loop runs over the locations, so the insertable array needs at least as many
            // entries.
            for (var i = 0; i < images.Count && insertables != null; i++)
                if (insertables[i] is GuiTextData.Insertable.Sprite sprite && sprite.Data != null)
                    sprite.Data.gui_draw(batch, new Vec2(position.x + images[i].x * context.scale.x, position.y + images[i].y * context.scale.y), new Vec2(context.scale.x * images[i].z, context.scale.y * images[i].z), context.color);
        }
    }

    /// <summary>
    /// Draws the quads and the 2-slice sprites with the GUI sprite batch.
    /// </summary>
    public sealed class SpriteUi
    {
        Texture2D whitePixel;

        public void DrawDotQuad(GuiNodeInstance.DrawingContext_s context, GuiQuadInstance quad)
        {
            var batch = gui_context.spriteBatch;
            if (batch == null)
                return;
            // The pixel is made lazily from the batch's device and made again after disposal.
            if (whitePixel == null || whitePixel.IsDisposed)
            {
                whitePixel = new Texture2D(batch.GraphicsDevice, 1, 1);
                whitePixel.SetData(new[] { Color.White });
            }
            var size = quad.LocalSize;
            var position = context.position + context.offset;
            // Stretching the one-pixel texture by LocalSize times scale gives a solid quad of that
            // size.
            batch.Draw(whitePixel, new Vector2(position.x, position.y), null, context.color.to_Color_premultiplied(), context.rotation, Vector2.Zero, new Vector2(size.x * context.scale.x, size.y * context.scale.y), SpriteEffects.None, 0f);
        }

        public void DrawSlice(GuiNodeInstance.DrawingContext_s context, GuiSprite2sInstance sprite)
        {
            var batch = gui_context.spriteBatch;
            var data = (GuiSprite2sData)sprite._data;
            var spriteData = sprite._sprite ?? sprite.Sprite;
            if (batch == null || spriteData == null)
                return;
            spriteData.gui_draw_slice(batch, context.position + context.offset, context.scale, context.color, data.baseStretch + data.noStretchExtra, data.slicePos);
        }
    }
}
