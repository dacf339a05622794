using BeatThemAll.Gameplay;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// What the gameplay asks of the meta-game: the main drawer, session start, and drawing the
    /// running game.
    /// </summary>
    public static class com_to_meta_game
    {
        static GameDrawer mainGameDrawer;

        public static GameDrawer ForFriends_MainGameDrawer => mainGameDrawer ??= new GameDrawer();

        public static void start_session(bool fromScriptedBonus)
        {
            ForFriends_MainGameDrawer.on_session_start(fromScriptedBonus);
        }

        public static void end_session()
        {
            mainGameDrawer?.on_session_end();
        }

        /// <summary>
        /// Draws the state through the main drawer, seen by the active level's first camera.
        /// </summary>
        public static void draw_gameplay(GameState state, float overdrawDt, float alpha)
        {
            var drawer = ForFriends_MainGameDrawer;
            var cameraList = state.ActiveLevelState?.cameraList;
            if (cameraList != null && cameraList.Count > 0)
                drawer.begin(cameraList[0]);
            drawer.add_characters();
            drawer.add_objects();
            drawer.add_hud();
            drawer.end(overdrawDt);
            drawer.feedbackParticlesManager.add_sprites_to_drawing_context();
            GameGlobals.draw_draw_list(RenderStyleEnum.normal);
        }

        public static void setup_mainRenderTarget()
        {
            ForFriends_MainGameDrawer.setup_mainRenderTarget();
        }

        public static void draw_mainRenderTarget_on_backBuffer()
        {
            ForFriends_MainGameDrawer.draw_mainRenderTarget_on_backBuffer();
        }
    }

    /// <summary>
    /// The game state above the menus: the game mode being played.
    /// </summary>
    public sealed class HighLevelGameState
    {
        public static HighLevelGameState current = new HighLevelGameState();
        public GameMode gameMode;

        /// <summary>
        /// Starts the game mode afresh: local data reset, its screens on the program's stack.
        /// </summary>
        public void Restart(GameMode mode)
        {
            program.reset_game_mode_local_data();
            gameMode = mode;
            mode.screenManager = program.ScreenManager;
            mode.start();
        }
    }
}
