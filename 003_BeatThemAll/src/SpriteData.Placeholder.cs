using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeatThemAll {
	public sealed partial class SpriteData {
		static Texture2D blankTexture;

		/// <summary>
		/// Stands in for missing art: one white pixel, stretched over the quad and tinted.
		/// </summary>
		static Texture2D blank_texture(GraphicsDevice device)
		{
			if (blankTexture == null || blankTexture.IsDisposed || blankTexture.GraphicsDevice != device) {
				blankTexture = new Texture2D(device, 1, 1);
				blankTexture.SetData(new[] { Color.White });
			}
			return blankTexture;
		}
	}
}
