using GraphicsDevice = Microsoft.Xna.Framework.Graphics.GraphicsDevice;
using ContentManager = Microsoft.Xna.Framework.Content.ContentManager;

namespace BeatThemAll
{
	/// <summary>
	/// Set by the game at start, with spriteBatch.
	/// </summary>
	public static partial class global_content {
		public static GraphicsDevice graphicsDevice;
		public static ContentManager content;
	}
}
