using System;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// Weapon kinds; WeaponData.fallbackListByType maps each to the kinds that may replace it.
	/// </summary>
	public enum WeaponTypeEnum
	{
		none,
		baseballBat,
		metalPipe,
		woodenPlank,
		frypan,
		knife,
		bottle,
	}

	/// <summary>
	/// How an activable is triggered: by touching it, or with the pickup button.
	/// </summary>
	public enum ActivationTypeEnum
	{
		touch,
		pickupButton,
	}

	/// <summary>
	/// What the destroyable's sprite plays once destroyed.
	/// </summary>
	public enum DestroyAnimationEnum
	{
		none,
		destroyed,
	}

	public enum ProjectileTypeEnum
	{
		normal,
		seekAndPause,
	}

	public enum DecorZoneEnum
	{
		collision,
		hole,
		water,
	}

	/// <summary>
	/// How an object's life ends (end_line_process).
	/// </summary>
	public enum EndlineType
	{
		defaultType,
	}

	/// <summary>
	/// Event sent to the HUD when an object's life changes.
	/// </summary>
	public enum UiEventTypeEnum
	{
		none,
		damage,
		healing,
	}

	/// <summary>
	/// Left is direction -1, Right is direction 1.
	/// </summary>
	public enum FacingDirectionEnum
	{
		Left = -1,
		Right = 1,
	}

	public enum ViewLayerEnum
	{
		ground,
		air,
	}

	/// <summary>
	/// What spawned an object into the level.
	/// </summary>
	public enum GameEventTypeEnum
	{
		none,
		spawner,
	}

	[Flags]
	public enum AttackFlagEnum
	{
		none = 0,
		is_thrown_weapon = 1,
	}

	public enum BloodStageEnum
	{
		none,
	}

	public enum CharacterAttackEnum
	{
		none,
	}

	/// <summary>
	/// Side a sprite's bounds are taken for.
	/// </summary>
	public enum DirectionEnum
	{
		left,
		right,
		forward,
	}

	/// <summary>Names of the sound effects gameplay posts.</summary>
	public enum SfxEnum
	{
		hit,
		player_weapon_break,
	}

	/// <summary>How a decor sprite's colour combines with what is behind it.</summary>
	public enum BlendModeEnum
	{
		normal,
		additive,
		multiply,
	}
}
