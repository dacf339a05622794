using CommonLib;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// Standing and playing a move (attack, special...).
	/// </summary>
	[Tag(1)]
	public sealed class StandMove : CharacterState
	{
	}

	/// <summary>
	/// Standing or walking, in control.
	/// </summary>
	[Tag(2)]
	public sealed class StandWalk : CharacterState
	{
	}

	/// <summary>
	/// An AI attack token (AiTokenEnum) and whether its character holds it.
	/// </summary>
	public struct AiToken_s
	{
	}
}
