using CommonLib;
using Microsoft.Xna.Framework.Graphics;

namespace BeatThemAll
{
	/// <summary>
	/// Display state shared by the drawing code.
	/// </summary>
	public static class global
	{
		/// <summary>
		/// Maps screen ratios to pixels of the back buffer.
		/// </summary>
		public sealed class Device
		{
			/// <summary>
			/// The back buffer's size, set by the game at start.
			/// </summary>
			public int width = BeatThemAll.Gameplay.Constants.gameWidth.ToInt;
			public int height = BeatThemAll.Gameplay.Constants.gameHeight.ToInt;
			/// <summary>
			/// The resolution the art is made for (the game's render size); drawing scales from it to
			/// the back buffer.
			/// </summary>
			public int referenceWidth = BeatThemAll.Gameplay.Constants.gameWidth.ToInt;
			public int referenceHeight = BeatThemAll.Gameplay.Constants.gameHeight.ToInt;

			/// <summary>
			/// A ratio of the screen (0..1 per axis) in back-buffer pixels. The depth does not change
			/// the result in this orthographic view.
			/// </summary>
			public Vec2 to_pixels(Vec2 ratio, Fix depth)
			{
				return new Vec2(ratio.x * width, ratio.y * height);
			}

			public Vec2 pixel_scale_factor()
			{
				return new Vec2((float)width / referenceWidth, (float)height / referenceHeight);
			}
		}

		public sealed class Progress
		{
			public float Value;
		}

		public static Device device = new Device();

		/// <summary>
		/// Progress (0..1) of the faerie-dust fill drawn by SpriteData.gui_draw's progressive mode.
		/// </summary>
		public static Progress faerieDustProgress = new Progress();

		public static RasterizerState rasterizerState = RasterizerState.CullNone;
	}
}
