using System;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// Condition a move or link checks before it starts. DontCheck lets it start in any situation.
	/// </summary>
	public enum MoveConditionEnum
	{
		DontCheck,
		OnGround,
		InAir,
		Grabbing,
	}

	/// <summary>
	/// Stance a move needs to start from. DontCheck accepts every stance.
	/// </summary>
	public enum StanceEnum
	{
		DontCheck,
		Stand,
		Crouch,
	}

	/// <summary>
	/// Input that starts a move. ForceAiAndPlayer starts it from scripts for AI and players alike.
	/// </summary>
	public enum MoveCommandEnum
	{
		None,
		Attack,
		Jump,
		Special,
		StarMove,
		Pickup,
		ForceAiAndPlayer,
	}

	public enum SuperArmorEnum
	{
		none,
		always,
		untilFirstHit,
	}

	public enum HitTypeEnum
	{
		normal,
		low,
		high,
		unblockable,
	}

	public enum CharacterMoveAutoMoveEnum
	{
		none,
		towardTarget,
		awayFromTarget,
	}

	/// <summary>
	/// Kind of move; COUNT is the number of kinds and stands for "no kind".
	/// </summary>
	public enum MoveTypeEnum
	{
		attack,
		special,
		starMove,
		grab,
		throwMove,
		jumpAttack,
		COUNT,
	}

	/// <summary>
	/// Attack tokens: an AI must hold the matching token (Character.aiTokenArray) to attack, which
	/// limits how many enemies attack at the same time.
	/// </summary>
	public enum AiTokenEnum
	{
		attack,
		grab,
		special,
		count,
	}

	/// <summary>
	/// Coarse life phase of a character. Every phase declared after WAKEUP counts as controllable
	/// (Character.StateIsControllable), so the order matters.
	/// </summary>
	public enum ProcessState
	{
		SPAWN,
		DOWN,
		WAKEUP,
		ACTIVE,
	}

	/// <summary>
	/// Session mode set by level scripts (set_session_mode).
	/// </summary>
	public enum GameSessionModeEnum
	{
		normal,
		cinematic,
		noInteraction,
	}

	public enum OnboardingTutorialModeEnum
	{
		none,
		move,
		attack,
		jump,
		special,
		starMove,
	}

	/// <summary>
	/// Moves a training objective can ask for (wait_objective).
	/// </summary>
	public enum TrainingMoveEnum
	{
		none,
		attack,
		jump,
		jumpAttack,
		special,
		starMove,
		grab,
		throwMove,
		dash,
		pickup,
	}

	/// <summary>
	/// What a survival buff came from; none for the buffs a character carries itself.
	/// </summary>
	public enum SurvivalBuffEnum
	{
		none,
		ApplyElementalEffect,
	}

	/// <summary>
	/// Result of a script function. The zero value means it has not finished yet.
	/// </summary>
	public enum FunctionResultEnum
	{
		none,
		completed,
		failed,
	}

	/// <summary>
	/// Entry point of the level script that is running; none for a function that is no entry.
	/// </summary>
	public enum FunctionEnum
	{
		none,
		begin,
		update,
		end,
	}
}
