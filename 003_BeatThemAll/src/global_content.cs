/*
 * Holds shared drawing objects: a static SpriteBatch field and a property that builds sprite
 * drawer data.
 */
using BeatThemAll.MetaGame;
using Common;

using SpriteBatch = Microsoft.Xna.Framework.Graphics.SpriteBatch;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;

namespace BeatThemAll
{
	public static partial class global_content {
		/// <summary>
		/// Each read loads the white pixel texture and creates a new SpriteBatch; nothing is
		/// cached.
		/// </summary>
		public static SpriteDrawerData SpriteDrawer {
			get
			{
				var device = global_content.graphicsDevice;
				var pixelWhite = global_content.content.Load<Texture2D>("Content/art/pixels/pixel_white");
				var spriteBatch = new SpriteBatch(device);
				
				return new SpriteDrawerData(pixelWhite, spriteBatch);
			}
		}
		/// <summary>
		/// AnimatedSprite.draw_inner draws through this field, so it must be assigned before any
		/// sprite is drawn.
		/// </summary>
		public static SpriteBatch spriteBatch;
	}
}
