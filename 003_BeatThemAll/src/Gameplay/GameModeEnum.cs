namespace BeatThemAll
{
	/// <summary>Kind of session being played.</summary>
	public enum GameModeEnum
	{
		Story,
		Training,
	}
}
