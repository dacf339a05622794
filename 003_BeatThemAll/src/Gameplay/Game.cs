using CommonLib;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// Frame clock and session description of the running game, as physical objects and pickups read
	/// them. Frames are counted by the current GameState.
	/// </summary>
	public static class Game
	{
		public const int FPS = 60;

		/// <summary>Frame of the inputs being simulated.</summary>
		public static int inputFrameNumber => game.state != null ? game.state.framesElapsed : 0;

		public static int frameNumber => inputFrameNumber;

		/// <summary>Audio setup of the object about to post an event.</summary>
		public static SetupWWiseData tempSetupWWiseData;

		/// <summary>
		/// X..Y range of the pickups kept tinted while the spiral removal runs; default when off.
		/// </summary>
		public static FixBFloat2 max_spiral_removal_instance_frame;

		public static bool is_view_spiral;

		public static readonly Instance_s instance = new Instance_s();

		public sealed class Instance_s
		{
			public LevelRuntime level => LevelInstance.level;

			public readonly GameDescriptionData gameDescriptionData = new GameDescriptionData();
		}

		public sealed class GameDescriptionData
		{
			public GameModeEnum mode => game.TrainingGameMode != null ? GameModeEnum.Training : GameModeEnum.Story;
		}
	}

	/// <summary>
	/// What the audio engine is told about the object before it posts an event.
	/// </summary>
	public sealed class SetupWWiseData
	{
		public int player_one_ally_index;
		public int sfx_player_id;
		public int max_hit_enemy_count;
	}
}
