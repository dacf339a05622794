/*
 * Lets a sprite drawer carry a white pixel texture and a sprite batch, set by the two-argument
 * constructor or left null.
 */
using Microsoft.Xna.Framework.Graphics;

namespace BeatThemAll;

public sealed partial class SpriteDrawerData
{
	public Texture2D pixelWhite;
	public SpriteBatch spriteBatch;

	public SpriteDrawerData()
	{
	}

	public SpriteDrawerData(Texture2D pixelWhite, SpriteBatch spriteBatch)
	{
		this.pixelWhite = pixelWhite;
		this.spriteBatch = spriteBatch;
	}
}
