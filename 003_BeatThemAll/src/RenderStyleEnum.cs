namespace BeatThemAll
{
	/// <summary>
	/// Render pass a drawable is drawn in. A particle with style 0 (normal) draws in every pass.
	/// </summary>
	public enum RenderStyleEnum
	{
		normal,
		hit,
		transparent,
		gameplay,
		OPAQUE,
		WONT_EXPLODE,
	}

	/// <summary>
	/// Detail level of a drawable; details can be left out at low quality.
	/// </summary>
	public enum DetailEnum
	{
		none,
		all,
	}

	public enum CollisionBoxEnum
	{
		hurt,
		invertedHurt,
		hit,
		collision,
	}

	public enum SpriteEffectEnum
	{
		none,
		glow,
		shield,
		colorize,
	}
}
