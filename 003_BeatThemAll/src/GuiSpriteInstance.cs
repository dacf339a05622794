using CommonLib;
using Microsoft.Xna.Framework;
using BeatThemAll.UI;
using Microsoft.Xna.Framework.Graphics;

namespace BeatThemAll
{
    [Tag(7, "Sprite")]
    public class GuiSpriteData : GuiNodeData
    {
        [Tag(1)] public AssetRef_s<SpriteData> spriteRef;
        [Tag(2, "no scaling")] public bool noScale;

        [Tooltip("No jitter when moving slowly, but may end up blurry. In doubt, leave it off.", false)]
        [Tag(3)] public bool forceSmooth;

        public sealed override string Name
        {
            [M(O.NoInlining)] get
            {
                string prefix = Sprite != null ? Sprite.name : "";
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
    }

    [Tag(2)] public class GuiSpriteInstance : GuiNodeInstance
    {
        public SpriteData _sprite = null;
        public float _fillXmin = 0; 
        public float _fillXmax = 1;
        public float _fillSkew = 0;
        public bool  _rotatingAlpha;

        /// <summary>
        /// Null when the instance has no node yet.
        /// </summary>
        public SpriteData Sprite => ((GuiSpriteData)_node)?.Sprite;
        
        public Vec2 _offset = new Vec2();

        #region Drawing
        /// <summary>
        /// The size comes from _sprite, not from the data's spriteRef, and is zero while _sprite is
        /// unset.
        /// </summary>
        public sealed override Vec2 LocalSize
        {
            [M(O.NoInlining)] get
            {
                var node  = (GuiSpriteData)_node;
                if (_sprite != null)
                {
                    var region = _sprite.sprite.atlasTextureRegion;
                    // noScale uses the atlas region's pixel size. Otherwise the sprite's declared
                    // size is used.
                    if(node.noScale) return new Vec2(region.rect.Width, region.rect.Height);
                    
                    return new Vec2(_sprite.sprite.spriteSize.x, _sprite.sprite.spriteSize.y);
                }
                else                return new Vec2();
            }
        }
        
        [M(O.NoInlining)] protected override void internal_draw(GuiNodeInstance.DrawingContext_s context)
        {

        }
        #endregion
    }
}
