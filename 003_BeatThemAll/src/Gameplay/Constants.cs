using CommonLib;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// Fixed gameplay values shared by physical objects and pickups.
	/// </summary>
	public static class Constants
	{
		/// <summary>Frames an object stays frozen after its life changes.</summary>
		public static readonly Fix hitFreezeDuration = 6;
		/// <summary>playerId of an object with no player behind it (enemy, prop).</summary>
		public const int noPlayerId = -1;
		public static readonly Fix zFactor = 2;
		public static readonly Fix slopeRunFactor = 4;
		public static readonly Fix levelSpacePixelsPerMeter = 32;
		/// <summary>How much height (z) lifts an object on screen, relative to depth (y).</summary>
		public static readonly Fix groundPlaneWeightZ = (Fix)0.5;
		/// <summary>Size of the game screen, in pixels.</summary>
		public static readonly Fix gameWidth = 480;
		public static readonly Fix gameHeight = 270;
		/// <summary>Multiplies the life gained from plain food pickups.</summary>
		public static readonly Fix foodHealFactor = 1;
		/// <summary>Weapon life in training mode, where weapons should never break.</summary>
		public static readonly Fix trainingWeaponLife = 999;
		public const int deactivatedFlashMode = 0;
		public static readonly Color_s[] teamColorArray =
		{
			new Color_s(255, 255, 255, 255),
			new Color_s(80, 160, 255, 255),
			new Color_s(255, 80, 80, 255),
			new Color_s(80, 255, 80, 255),
			new Color_s(255, 220, 60, 255),
		};

		/// <summary>Placeholder bonus entry, never given to a target.</summary>
		public static class noBonus
		{
			public const int steamApiId = 0;
		}
	}
}
