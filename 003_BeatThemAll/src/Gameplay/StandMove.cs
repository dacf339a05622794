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
		public override void Update()
		{
			walk_modify_character_position(Character.wantedMovement.direction * Character.Data.walkSpeed);
		}
	}

	/// <summary>
	/// An AI attack token (AiTokenEnum) and whether its character holds it.
	/// </summary>
	public struct AiToken_s
	{
	}
}
