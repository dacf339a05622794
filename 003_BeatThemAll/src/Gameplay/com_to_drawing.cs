/*
 * Exposes static values through get-only properties: the ultra-freeze state, level and bonus
 * transition cursors, challenge score and director, a decor step, boss uids and portrait,
 * double-boss status, and the versus winner's player or team id. It also has a begin method that
 * takes a GameState.
 */
using System.Runtime.CompilerServices;
using CommonLib;
using System.Collections.Generic;
using System;

namespace BeatThemAll.Gameplay;

public static class com_to_drawing
{
	private static List<uint> bossUidList;
	private static Dictionary<int, int> bonusCountPerId;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void begin(GameState a)
	{
	}

	/// <summary>
	/// Each property here is a get-only static auto-property, so it can be assigned only from a
	/// static initializer or the static constructor of this class.
	/// </summary>
	public static bool IsInUltraFreeze
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public static float NextLevelTransitionCursor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public static float GotoBonusTransitionCursor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	/// <summary>
	/// Marked Obsolete, so any read of ChallengeScore compiles with a warning.
	/// </summary>
	[Obsolete]
	public static int ChallengeScore
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public static LevelObject.ChallengeDirector ChallengeDirector
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public static int DecorStateStep
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public static List<uint> BossUidList
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public static AssetRef_s<SpriteData> DoubleBossPortrait
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public static bool IsDoubleBoss
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public static int VersusWonPlayerOrTeamId
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
