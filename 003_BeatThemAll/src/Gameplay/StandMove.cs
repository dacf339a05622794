using CommonLib;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// Standing and playing a move (attack, special...).
	/// </summary>
	[Tag(1)]
	public sealed class StandMove : CharacterState
	{
		public override void Update()
		{
			UpdateMove();
		}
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
			// The character faces the way it walks.
			if (Character.wantedMovement.direction.x != 0)
				Character.Direction = Character.wantedMovement.direction.x < 0 ? -Fix.One : Fix.One;
		}
	}

	/// <summary>
	/// An AI attack token (AiTokenEnum) and whether its character holds it.
	/// </summary>
	public struct AiToken_s
	{
	}
}
