using System;

namespace BeatThemAll.Gameplay;

public static partial class com_to_meta_game
{
	public partial struct PlayerFrameInputs_s
	{
		/// <summary>Two packets are equal when their three encoded bytes are.</summary>
		public bool Equals(PlayerFrameInputs_s other)
		{
			return encodedStickAngle == other.encodedStickAngle && encodedButtons == other.encodedButtons && flags == other.flags;
		}
	}
}
