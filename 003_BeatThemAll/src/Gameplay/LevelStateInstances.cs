namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// Runtime state of a trigger of the level (camera, custom or character trigger).
	/// </summary>
	public struct TriggerInstance_s
	{
		public PhysicalObjectBase Base;
		/// <summary>The trigger still runs its action when set off.</summary>
		public bool active;
	}

	/// <summary>
	/// Runtime state of a character spawner of the level.
	/// </summary>
	public struct CharacterSpawnerInstance_s
	{
		public PhysicalObjectBase Base;
	}

	/// <summary>
	/// Runtime state of a decor zone of the level.
	/// </summary>
	public struct ZoneInstance_s
	{
		public string Message;
	}

	/// <summary>
	/// Runtime state of an AI position of the level.
	/// </summary>
	public struct AiPositionInstance_s
	{
		public CommonLib.FixVec3 Position;
		public string Name;
	}

	/// <summary>
	/// Electric buff shock waiting to hit a character.
	/// </summary>
	public struct ElectricBuffShock_s
	{
	}

	/// <summary>
	/// Camera defaults.
	/// </summary>
	public static class Manager
	{
		/// <summary>Frames a camera takes to reach a new target when a script sets none.</summary>
		public const int DefCameraSmoothOther = 30;
	}
}
