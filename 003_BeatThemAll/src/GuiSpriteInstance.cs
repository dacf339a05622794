/*
 * Sprite node. The data refers to a sprite asset and carries noScale and forceSmooth flags. On
 * each update the instance chooses its sprite, preferring _imageSpriteData when set over the
 * data's sprite, and keeps it in _sprite, which sizing and drawing then use.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using BeatThemAll.UI;
using Microsoft.Xna.Framework.Graphics;

namespace BeatThemAll
{
    [Tag(7, "Sprite")]
    public partial class GuiSpriteData : GuiNodeData
    {
        [Tag(1)] public AssetRef_s<SpriteData> spriteRef;
        [Tag(2, "no scaling")] public bool noScale;

        [Tooltip("No jitter when moving slowly, but may end up blurry. In doubt, leave it off.", false)]
        [Tag(3)] public bool forceSmooth;

        public sealed override string Name
        {
            [M(O.NoInlining)] get
            {
                // Without a loaded sprite the prefix is empty, so the name starts with " -
                // 'Sprite' ".
                string prefix = Sprite != null ? spriteRef.name : "";
                return $"{prefix} - 'Sprite' {base.Name}";
            }
        }

        public SpriteData Sprite
        {
            [M(O.NoInlining)]get
            {
                return spriteRef.value;
            }
        }

        public override GuiNodeInstance new_instance() => init_instance(new GuiSpriteInstance());
    }

    [Tag(2)] public class GuiSpriteInstance : GuiNodeInstance
    {
        public SpriteData _sprite = null;
        public float _fillXmin = 0; 
        public float _fillXmax = 1;
        public float _fillSkew = 0;
        public bool  _rotatingAlpha;
        /// <summary>
        /// Replaces the data's sprite when set (GuiNodeInstance.set_child_sprite).
        /// </summary>
        public AssetRef_s<SpriteData> _imageSpriteData;

        /// <summary>
        /// Null when the instance has no data.
        /// </summary>
        public SpriteData Sprite => ((GuiSpriteData)_data)?.Sprite;
        
        public Vec2 _offset = new Vec2();

        #region Drawing
        public sealed override Vec2 LocalSize
        {
            [M(O.NoInlining)] get
            {
                var node  = (GuiSpriteData)_data;
                if (_sprite != null)
                {
                    // With noScale, the size is the first quad's source rectangle, which needs at
                    // least one quad; otherwise it is the sprite's own size. No sprite gives zero
                    // size.
                    var region = _sprite.quadArray[0].sourceRect;
                    if(node.noScale) return new Vec2(region.width, region.height);
                    
                    return new Vec2(_sprite.size.x, _sprite.size.y);
                }
                else                return new Vec2();
            }
        }
        
        public override void update(GuiNodeData data, GuiNodeInstance parent)
        {
            // Runs on every update, so clearing _imageSpriteData returns to the data's sprite on
            // the next pass.
            _sprite = _imageSpriteData.IsNotNull ? _imageSpriteData.value : Sprite;
        }

        [M(O.NoInlining)] protected override void internal_draw(GuiNodeInstance.DrawingContext_s context)
        {
            // Before the first update _sprite is null, so the data's sprite is drawn.
            var sprite = _sprite ?? Sprite;
            // Nothing is drawn without a sprite or a sprite batch.
            if (sprite == null || gui_context.spriteBatch == null) return;
            var position = context.position + context.offset;
            // The rotating-alpha path passes forceSmooth but no origin; the plain path passes the
            // origin and does not use forceSmooth.
            if (_rotatingAlpha) sprite.gui_draw_rotatingAlpha(gui_context.spriteBatch, position, context.scale, context.ColorPremultiplied, context.rotation, ((GuiSpriteData)_data).forceSmooth);
            else sprite.gui_draw(gui_context.spriteBatch, position, context.scale, context.ColorPremultiplied, context.origin, context.rotation);
        }
        #endregion
    }
}
