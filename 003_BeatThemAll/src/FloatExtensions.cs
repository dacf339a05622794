namespace BeatThemAll
{
	/// <summary>
	/// The Fix conversions the drawing code also uses on float vector components.
	/// </summary>
	public static class FloatExtensions
	{
		extension(float value)
		{
			/// <summary>
			/// The integer part, as Fix.integer.
			/// </summary>
			public int integer => (int)value;
			public double dbl => value;
		}
	}
}
