namespace BeatThemAll
{
	/// <summary>
	/// A drawable put in a draw list, sorted by DrawOrder (lower is in front) and drawn per pass.
	/// </summary>
	public interface ISortedDrawable
	{
		float DrawOrder { get; }
		void draw(RenderStyleEnum renderStyle, bool alwaysVisible = false);
	}
}
