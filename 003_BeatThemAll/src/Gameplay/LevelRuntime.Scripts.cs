namespace BeatThemAll.Gameplay
{
	public sealed partial class LevelRuntime
	{
		/// <summary>
		/// The level event whose begin script completed is over: the level goes on to its next scene.
		/// </summary>
		public void level_event_end()
		{
			game.LevelState.goto_next_scene();
		}
	}
}
