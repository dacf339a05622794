namespace BeatThemAll.Gameplay
{
	/// <summary>Bonus row of GameplayConfigData.comboBonusArray.</summary>
	public struct ComboBonus_s
	{
	}

	/// <summary>Story-mode help entry of GameplayConfigData.storyHelpArray.</summary>
	public struct StoryHelp_s
	{
	}

	/// <summary>Coop settings for one player count (GameplayConfigData.coopConfigByPlayerCount).</summary>
	public struct CoopConfig_s
	{
	}

	/// <summary>Timed event of a survival wave (SurvivalWaveInstance.dynamicEventList).</summary>
	public struct SurvivalDynamicEvent_s
	{
	}

	/// <summary>Physical button shown in place of a move's command; none keeps the command's own.</summary>
	public enum RawButtonEnum
	{
		none,
	}
}
