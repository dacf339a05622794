/*
 * Drives the whole program loop without drawing and checks which screen sits at the top of the
 * main menu. The constructor resets the static menu, session, persistent data, demo and purchase
 * state, and points the config and save files at temp paths. Frame fakes the held keys through the
 * XNA Keyboard, then runs input and program updates at a fixed 1/60 s step. Run builds and
 * initializes the program and runs its first frame. Start first writes a save so that startup
 * skips the welcome screen, and it can name a start screen.
 */
using System.Collections.Generic;
using System.Reflection;
using BeatThemAll.MetaGame;
using CommonLib;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static BeatThemAll.Tests.TestAssets;
using Action = BeatThemAll.MetaGame.Action;

namespace BeatThemAll.Tests
{
    /// <summary>
    /// Shares the collection with the gameplay tests so that the static program state is never
    /// touched by two tests at once.
    /// </summary>
    [Collection("game state")]
    public class MenuScreenTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this reset runs before every test.
        /// </summary>
        public MenuScreenTests()
        {
            MenuGameController2.menuGameController = null;
            Helpers.session = new GameSession();
            Helpers.menu_manager = new MenuManager();
            Helpers.persistent_data = new PersistentData();
            Action.clear();
            ScreenController.demo_mode = false;
            ScreenController.screen_change = 0;
            HighLevelGameState.current.gameMode = null;
            init.game_mode = null;
            program.startScreen = null;
            GameCondition.SurvivalRequiresDLCCondition.purchasedSkuSet.Clear();
            Configuration.path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bta-menu-test-config.cfg");
            program.saveGamePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bta-menu-test-save.dat");
            // Without a save, Run starts as a first run and shows the welcome screen; Start writes
            // the save back first.
            System.IO.File.Delete(program.saveGamePath);
        }

        // One update of the program (BeatThemAllGame.Update, without drawing) with these keys held.
        static void Frame(BeatThemAllGame game, params Keys[] keys)
        {
            // Keyboard.SetKeys is not public, so reflection is used to set the keys that
            // input.update will read.
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new List<Keys>(keys) });
            // A fixed frame time makes 60 frames equal one second of menu timers.
            Time.frameTime = 1f / 60f;
            input.update();
            program.update();
        }

        // The start (BeatThemAllGame.Initialize) and its first frame.
        static BeatThemAllGame Run()
        {
            var game = new BeatThemAllGame();
            program.static_init();
            program.initialize();
            Frame(game);
            return game;
        }

        static void Frames(BeatThemAllGame game, float seconds)
        {
            // Runs seconds × 60 frames; for example, 0.6 s gives 36 frames.
            for (int i = 0; i < seconds * 60; i++)
                Frame(game);
        }

        static GameScreen Top => program.mainMenu.TopScreen;

        // The start as it is after a first run: a save is there.
        static BeatThemAllGame Start(string screen = null)
        {
            program.save_save_game();
            program.startScreen = screen;
            return Run();
        }

        [Fact]
        public void IdleTitleRunsTheDemo_StartOrItsTimeBringsTheTitleBack_AndAGameAfterItIsNotCutShort()
        {
            using var game = Start();
            // The demo runs this game mode once the title has been idle for ACTIVITY_DELAY_SECOND.
            init.game_mode = new GameMode.LevelTest { levelDataRef = Asset("Assets/test/demo.level", new LevelData()) };
            Frames(game, SettingsManager.ACTIVITY_DELAY_SECOND + 0.5f);
            Assert.True(ScreenController.demo_mode && Helpers.is_demo);
            Assert.IsType<GameplayScreen>(Top);
            // P is held for one frame and released on the next, which ends the demo.
            Frame(game, Keys.P);
            Frame(game);
            Assert.IsType<TitleScreen>(Top);
            Assert.False(ScreenController.demo_mode);

            Frames(game, SettingsManager.ACTIVITY_DELAY_SECOND + 0.5f);
            Assert.True(ScreenController.demo_mode);
            // Letting a demo run for its whole reset duration returns to the title and refills
            // demoResetTimer.
            Frames(game, program.demoConfig.demoResetDuration / 60f);
            Assert.IsType<TitleScreen>(Top);
            Assert.Equal(program.demoConfig.demoResetDuration, program.demoConfig.demoResetTimer);

            Frames(game, SettingsManager.ACTIVITY_DELAY_SECOND + 0.5f);
            Frame(game, Keys.P);
            // Alternating P presses with empty frames gives separate key presses that lead from
            // the title into a game.
            foreach (var keys in new[] { new Keys[0], new[] { Keys.P }, new Keys[0], new[] { Keys.P }, new Keys[0] })
                Frame(game, keys);
            // After 90 s the game started by the player still runs and is not treated as a demo.
            Frames(game, 90);
            Assert.IsType<GameplayScreen>(Top);
            Assert.True(program.gameplaySessionActive);
            Assert.False(Helpers.is_demo);
            program.exit_gameplay_session(false);
        }

        [Fact]
        public void WithoutASaveTheWelcomeScreenComesFirst_AndStartGoesOnToTheTitle()
        {
            // Setting "Menus" first shows that startup itself switches the music state to
            // "Frontend".
            audio.set_music_manager_state("Menus");
            using var game = Run();
            Frame(game);
            Assert.Equal("Frontend", typeof(audio).GetField("currentMusicManagerState", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            Assert.IsType<WelcomeScreen>(Top);
            Frame(game, Keys.P);
            Frame(game);
            Frame(game);
            Assert.IsType<TitleScreen>(Top);
            // Leaving the welcome screen writes the save file.
            Assert.True(System.IO.File.Exists(program.saveGamePath));
        }

        [Fact]
        public void TheStartOptionOpensTheNamedScreenOverTheTitleWithItsGameMode()
        {
            // Each game is disposed before the next Start builds another one.
            using (var game = Start(nameof(TouchpadConfigScreen)))
                Assert.IsType<TouchpadConfigScreen>(Top);
            using (var game = Start(nameof(VersusConfigScreen)))
            {
                Assert.IsType<VersusConfigScreen>(Top);
                Assert.IsType<GameMode.Versus>(init.game_mode);
                Frame(game, Keys.P);
                // P on the versus config screen adds one human to the session.
                Assert.Equal(1, Helpers.session.GetHumanCount());
            }
            using (var game = Start(nameof(TrainingSelectScreen)))
            {
                Assert.IsType<TrainingSelectScreen>(Top);
                Assert.IsType<GameMode.Training>(init.game_mode);
                Frame(game, Keys.O);
                Frame(game);
                Assert.IsType<TitleScreen>(Top);
            }
            using (var game = Start(nameof(WaitForHostInMenusScreen)))
            {
                Assert.IsType<WaitForHostInMenusScreen>(Top);
                // Leaving the wait-for-host message box adds one to messageBoxActionDoneCount.
                int done = SettingsManager.messageBoxActionDoneCount;
                Frame(game, Keys.O);
                Frame(game);
                Assert.IsType<TitleScreen>(Top);
                Assert.Equal(done + 1, SettingsManager.messageBoxActionDoneCount);
            }
        }

        /// <summary>
        /// Reads a private instance field by name, used to inspect the viewer's zoom and pan state.
        /// </summary>
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        [Fact]
        public void ArtworkViewerZoomsPansBrowsesAndCloses()
        {
            using var game = Start(nameof(ArtworkViewerScreen));
            ((Microsoft.Xna.Framework.IGraphicsDeviceManager)game.graphics).CreateDevice();
            global_content.graphicsDevice = game.GraphicsDevice;
            var viewer = Assert.IsType<ArtworkViewerScreen>(Top);
            Frame(game, Keys.Z);
            Assert.True(Field<bool>(viewer, "zoom"));
            Assert.Equal(0.333f, Field<float>(viewer, "minimalZoomFactor"));
            Frame(game, Keys.Up);
            // One frame of Up raises the zoom by the frame time, 1/60.
            Assert.Equal(1f / 60, Field<float>(viewer, "zoomFactor"));
            for (int i = 0; i < 3; i++)
                Frame(game, Keys.Left);
            // Three Left frames while zoomed each add 1280 × zoomFactor / 1280 to the pan.
            Assert.Equal(1280 * (1f / 60) / 1280 * 3, Field<Vec2>(viewer, "pan").x, 3);

            Frame(game, Keys.X);
            Assert.False(Field<bool>(viewer, "zoom"));
            // With zoom off, Left browses artworks instead of panning.
            Frame(game, Keys.Left);
            Assert.Equal(2, Field<int>(viewer, "artworkId"));
            // Right steps to the next artwork, wrapping around, without zooming.
            Frame(game, Keys.X);
            Frame(game, Keys.Right);
            Assert.False(Field<bool>(viewer, "zoom"));
            Assert.Equal(0, Field<int>(viewer, "artworkId"));
            Frame(game, Keys.Left);

            Frame(game, Keys.X);
            int sent = Collection.static_instance.artworkDisplayEvent.sentList.Count;
            // O sends one artwork display event for artwork 2; the viewer stays on top for about
            // 0.6 s before the title returns.
            Frame(game, Keys.O);
            Assert.Equal(sent + 1, Collection.static_instance.artworkDisplayEvent.sentList.Count);
            Assert.Equal(2, Collection.public_artwork_display.instance.collectibleId);
            Assert.Same(viewer, Top);
            Frames(game, 0.6f);
            Assert.IsType<TitleScreen>(Top);
            Assert.Equal(1, viewer.switchableStateChanges);
        }

        [Fact]
        public void SurvivalScreensShowTheLockedReasonUntilBought_AndBackReturnsToTheTitle()
        {
            // With no SKU purchased (the constructor clears the set), each survival screen is
            // replaced by an error box that gives the locked reason.
            foreach (var screen in new[] { ScreenEnum.SurvivalIntroScreen, ScreenEnum.SurvivalCustomScreen, ScreenEnum.SurvivalUnlocksScreen })
            {
                using var game = Start(screen.ToString());
                Assert.IsType<GameMode.Survival>(init.game_mode);
                var box = Assert.IsType<ErrorMessageBoxScreen>(Top);
                Assert.Equal("SurvivalRequiresDLC", box.message);
                Frame(game, Keys.O);
                Frame(game);
                Assert.IsType<TitleScreen>(Top);
            }
        }

        [Fact]
        public void BoughtSurvivalRunsFromTheCustomScreenIntoItsGeneratedLevel()
        {
            using var game = Start(nameof(SurvivalCustomScreen));
            Frame(game, Keys.O);
            // Completing the purchase unlocks survival, so the custom screen is shown again and no
            // error box appears.
            iOSServices.PurchaseManager.OnPurchaseComplete(new[] { iOSPurchaseManager.SKU_MRXNIGHTMARE });
            Helpers.menu_manager.Show(ScreenEnum.SurvivalCustomScreen);
            Assert.IsType<SurvivalCustomScreen>(Top);
            Frame(game, Keys.P);
            // Waits past the screen controller's delay so that the generated survival level is
            // running.
            Frames(game, ScreenController.delay_before_going_back_to_zero + 0.2f);
            Assert.IsType<GameplayScreen>(Top);
            Assert.NotEmpty(program.survivalCampaign.survivalLevelList);
            Assert.True(program.gameplaySessionActive);
            program.exit_gameplay_session(false);
            // The purchase is static, so it is cleared here as well as in the constructor.
            GameCondition.SurvivalRequiresDLCCondition.purchasedSkuSet.Clear();
        }
    }
}
