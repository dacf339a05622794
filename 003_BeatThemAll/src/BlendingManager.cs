namespace BeatThemAll
{
	/// <summary>
	/// Colour conversions for the particle blend modes, indexed by a colour channel (0..1).
	/// </summary>
	public static class BlendingManager
	{
		public sealed class ChannelTable
		{
			readonly System.Func<float, float> convert;

			public ChannelTable(System.Func<float, float> convert)
			{
				this.convert = convert;
			}

			public float this[float channel] => convert(channel);
		}

		/// <summary>
		/// Additive blending weighted by source alpha: a channel is added in proportion to itself,
		/// so c becomes c * c.
		/// </summary>
		public static readonly ChannelTable ColorAdditiveSrcAlpha = new ChannelTable(c => c * c);
	}
}
