/*
 * Sets up a 1280x720 MonoGame window and hands each phase of the frame loop to program. Initialize
 * enables the touch gestures before starting the program, and LoadContent publishes the device,
 * the content manager and a sprite batch through global_content and gui_context. Update stores the
 * frame time and polls input before program.update runs. Draw clears the screen to black and then
 * calls program.draw. The class also keeps a static instance that exposes the current state, the
 * player count, mode start and the waiting message.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeatThemAll.MetaGame {
    /// <summary>
    /// The game's window: owns the graphics device and drives the program loop.
    /// </summary>
    public class BeatThemAllGame : Game {
        /// <summary>
        /// Set in the constructor, so it holds the most recently constructed game.
        /// </summary>
        public static BeatThemAllGame instance;
        public GraphicsDeviceManager graphics;

        public BeatThemAllGame() {
            instance = this;
            graphics = new GraphicsDeviceManager(this);
            // These are only preferred sizes; LoadContent reads back the back buffer size the
            // device actually got.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Assets";
            IsMouseVisible = true;
        }

        protected override void Initialize() {
            // base.Initialize calls LoadContent, so global_content, gui_context and the device
            // size are filled before program.static_init and program.initialize run.
            base.Initialize();
            // Touch gestures are reported only for the types enabled here.
            Microsoft.Xna.Framework.Input.Touch.TouchPanel.EnabledGestures = input.EnabledGestures;
            Helpers.is_multitouch_device = Microsoft.Xna.Framework.Input.Touch.TouchPanel.GetCapabilities().IsConnected;
            program.static_init();
            program.initialize();
        }

        protected override void LoadContent() {
            global_content.graphicsDevice = GraphicsDevice;
            global_content.content = Content;
            global_content.spriteBatch = new SpriteBatch(GraphicsDevice);
            global.device.width = GraphicsDevice.PresentationParameters.BackBufferWidth;
            global.device.height = GraphicsDevice.PresentationParameters.BackBufferHeight;
            gui_context.init(global_content.spriteBatch);
            GameGraphics.com.set_current_view(com_to_meta_game.ForFriends_MainGameDrawer);
            translator.localization = main.Globals?.localization.Asset;
        }

        protected override void Update(GameTime gameTime) {
            // Stored before input and program.update so that Common.Timing.delta_time returns this
            // frame's elapsed seconds while they run.
            Time.frameTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            input.update();
            program.update();
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime) {
            GraphicsDevice.Clear(Color.Black);
            // The elapsed time is passed directly here instead of being read from Time.frameTime.
            program.draw((float)gameTime.ElapsedGameTime.TotalSeconds);
            base.Draw(gameTime);
        }

        protected override void OnExiting(object sender, ExitingEventArgs args) {
            // program.shutdown runs before the base handler finishes the exit.
            program.shutdown();
            base.OnExiting(sender, args);
        }

        /// <summary>
        /// Applies the configuration's window settings.
        /// </summary>
        public void refresh_running_settings() {
            var config = program.config;
            // A null configuration is skipped, and ApplyChanges runs only when the fullscreen flag
            // actually differs.
            if (config != null && graphics.IsFullScreen != config.isFullScreen) {
                graphics.IsFullScreen = config.isFullScreen;
                graphics.ApplyChanges();
            }
        }

        public HighLevelGameState GetCurrentState() {
            return HighLevelGameState.current;
        }

        public int GetPlayerCount() {
            return init.player_count;
        }

        /// <summary>
        /// Starts a game in the given mode.
        /// </summary>
        public void Run(GameMode gameMode, bool fromDemo) {
            // The mode and the demo flag are stored before Restart so they are already set when
            // the state restarts.
            init.game_mode = gameMode;
            Helpers.is_demo = fromDemo;
            GetCurrentState().Restart(gameMode);
        }

        public string getSessionMessage() {
            // The text key depends on the session: WaitingForHost in versus online mode,
            // WaitingForPlayers otherwise.
            return LanguageManager.GetText("Player", Helpers.session.VersusOnlineMode ? "WaitingForHost" : "WaitingForPlayers");
        }
    }
}
