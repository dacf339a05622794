using System;
using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// The level pack in play: its level rules, the save of the current level, the current phase and
	/// the tile map of the level's background.
	/// </summary>
	public static class LevelPack
	{
		public static LevelConfigRules AllLevelConfigRuleData = new LevelConfigRules();
		public static LevelSaveData CurrentLevelSaveData = new LevelSaveData();
		public static LevelPhase CurrentLevelPhase = new LevelPhase();
		public static LevelMap CurrentLevelMap = new LevelMap();

		public sealed class LevelConfigRules
		{
			public List<LevelConfigRuleData> LevelConfigRuleDataList = new List<LevelConfigRuleData> { new LevelConfigRuleData() };
		}

		public sealed class LevelConfigRuleData
		{
			/// <summary>Level-begin script event; the characters wait for it (CameraPoint).</summary>
			public int begin_game_script_id = -1;
		}

		public sealed class LevelSaveData
		{
			public int levelDataId;
			/// <summary>Null outside challenges.</summary>
			public ChallengeSaveData challengeSaveData;
		}

		public sealed class ChallengeSaveData
		{
			/// <summary>Extra-life perk toggled on, per perk group (PerkGlobalDataGroupEnum).</summary>
			public bool[] extraLiveTogglePerGroup = new bool[Enum.GetValues(typeof(PerkGlobalDataGroupEnum)).Length];
			public bool extraLiveToggle;
		}

		public sealed class LevelPhase
		{
			public int id;
		}

		public sealed class LevelMap
		{
			/// <summary>One per depth plane (Character.Plane).</summary>
			public BackgroundInfo[] background_infos = Array.ConvertAll(new BackgroundInfo[Enum.GetValues(typeof(Character.Plane)).Length], _ => new BackgroundInfo());
		}

		public sealed class BackgroundInfo
		{
			public BackgroundTileProperties backgroundTileProperties = new BackgroundTileProperties();
		}
	}

	/// <summary>
	/// Tile kinds of the background, by (floor row, height, plane); a tile not set is plain ground.
	/// </summary>
	public sealed class BackgroundTileProperties
	{
		private readonly Dictionary<(int, int, Character.Plane), TileTypeEnum> _tiles = new Dictionary<(int, int, Character.Plane), TileTypeEnum>();

		[Flags]
		public enum TileTypeEnum
		{
			e_tile_type_none = 0,
			e_tile_type_ice = 1,
		}

		public TileTypeEnum this[int row, int z, Character.Plane plane]
		{
			get => _tiles.TryGetValue((row, z, plane), out var tile) ? tile : TileTypeEnum.e_tile_type_none;
			set => _tiles[(row, z, plane)] = value;
		}
	}

	public enum PerkGlobalDataGroupEnum
	{
		first,
		second,
		third,
	}

	/// <summary>
	/// Camera points of the level. phaseCamLockBeforeBegin holds the characters until the level's
	/// begin event has been played.
	/// </summary>
	public static class CameraPoint
	{
		public static PhaseCamLock phaseCamLockBeforeBegin = new PhaseCamLock();

		public sealed class PhaseCamLock
		{
			public EventGate begin_player_shoot_event_id = new EventGate();
		}

		public sealed class EventGate
		{
			/// <summary>Begin events still running; their characters are held.</summary>
			public HashSet<int> runningEventIds = new HashSet<int>();

			public bool Check(Character character, LevelObject levelObject, int eventId)
			{
				return runningEventIds.Contains(eventId);
			}
		}
	}

	/// <summary>
	/// AI-versus-AI mode of the level pack: the characters each side starts with and how much
	/// longer the weapons last.
	/// </summary>
	public static class LevelPackGameMode
	{
		public static int LevelPackGameModeType;
		public static Fix AiVsAiDurabilityMultiplier = Fix.One;
		public static Dictionary<int, List<InitialCharacter>> initialCharactersByType = new Dictionary<int, List<InitialCharacter>>();

		public sealed class InitialCharacter
		{
			public List<int> AvailableTypeIdList = new List<int>();
		}

		public static IEnumerable<InitialCharacter> InitialCharacterForAiVsAi(int type)
		{
			return initialCharactersByType.TryGetValue(type, out var list) ? list : new List<InitialCharacter>();
		}
	}
}
