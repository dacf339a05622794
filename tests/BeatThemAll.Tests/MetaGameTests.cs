/*
 * Drives menu screens, the campaign game mode, the save game, configuration and input through
 * direct calls, and only runs full game frames in the startup test. The constructor resets the
 * shared statics these tests touch: screen stack, session, menu manager, persistent data, queued
 * actions, pad states, and config and save paths under the temp folder. Press and Release first
 * call Frame, which copies the current pad states into the previous ones, so a button set by Press
 * reads as newly pressed. Wait steps timed actions in 0.05-second increments so that delayed
 * screen and mode changes can finish before the asserts.
 */
using System.Collections.Generic;
using System.Reflection;
using BeatThemAll.MetaGame;
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static BeatThemAll.Tests.TestAssets;
using Action = BeatThemAll.MetaGame.Action;

namespace BeatThemAll.Tests
{
    [Collection("game state")]
    public class MetaGameTests
    {
        /// <summary>
        /// A screen that only appends "update", "draw" or "exit" plus its name to a shared log, so
        /// a test can read the order in which the stack calls it.
        /// </summary>
        sealed class Recorder : GameScreen
        {
            public List<string> log;
            public string name;
            public override void update_gui() => log.Add("update " + name);
            public override void draw() => log.Add("draw " + name);
            public override void exit() => log.Add("exit " + name);
        }

        public MetaGameTests()
        {
            program.mainMenu = new ScreenManager();
            MenuGameController2.menuGameController = null;
            Helpers.session = new GameSession();
            Helpers.menu_manager = new MenuManager();
            Helpers.persistent_data = new PersistentData();
            Helpers.persistent_data.SetInt("loaded_save_count", 1);
            // Drops timed actions queued by earlier tests, so Wait only runs this test's actions.
            Action.clear();
            ScreenController.demo_mode = false;
            ScreenController.screen_change = 0;
            HighLevelGameState.current.gameMode = null;
            Helpers.is_multitouch_device = false;
            // Clears both the current and the previous state of every pad, so no button starts as
            // held or pressed.
            for (int i = 0; i < input.PadCount; i++)
                input.pad_state(i) = input.pad_state(i, true) = default;
            // Configuration and save files go to fixed names in the temp folder, and the config
            // tests write and read them there.
            Configuration.path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bta-test-config.cfg");
            program.saveGamePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bta-test-save.dat");
        }

        // The frame is over: this frame's pad states become the previous ones.
        static void Frame()
        {
            for (int i = 0; i < input.PadCount; i++)
                input.pad_state(i, true) = input.pad_state(i);
        }

        static void Press(int pad, Buttons button)
        {
            Frame();
            // A ref to the stored current state, so setting a field below changes the pad
            // directly.
            ref var s = ref input.pad_state(pad);
            switch (button)
            {
                case Buttons.Start: s.buttonStart = ButtonState.Pressed; break;
                case Buttons.Back: s.buttonBack = ButtonState.Pressed; break;
                case Buttons.A: s.a = true; break;
                case Buttons.B: s.b = true; break;
                // The trigger is set all the way to 1. Buttons not listed here are ignored.
                case Buttons.RightTrigger: s.analogRightTrigger = 1; break;
            }
        }

        static void Release()
        {
            Frame();
            // Only current states are cleared. A later Press copies these cleared states into
            // previous before setting its button, so that button reads as a fresh press and not as
            // held.
            for (int i = 0; i < input.PadCount; i++) input.pad_state(i) = default;
        }

        static void Wait(float seconds)
        {
            // Runs about one step more than seconds / 0.05. For example, 0.5 seconds steps t from
            // 0 up to just under 0.55, which is about 11 updates, so an action due exactly at the
            // deadline still fires.
            for (float t = 0; t < seconds + 0.05f; t += 0.05f)
                Action.update(0.05f);
        }

        static T Show<T>(T screen) where T : GameScreen
        {
            // Pushes onto the shared main menu stack and returns the same screen with its own
            // type, so the test can call its members.
            program.mainMenu.add_screen(screen);
            return screen;
        }

        [Fact]
        public void ScreenStackRemovesAfterUpdateAndDrawsPopupsOverTheScreenBelow()
        {
            var log = new List<string>();
            var stack = program.mainMenu;
            foreach (var name in new[] { "below", "main", "popup" })
                stack.add_screen(new Recorder { log = log, name = name, isPopup = name == "popup" });
            // pop_screen does not remove the screen at once. The count stays 3 until update, where
            // the popup still gets its update and then its exit.
            stack.pop_screen();
            Assert.Equal(3, stack.ScreenCount);
            stack.update();
            Assert.Equal(new[] { "update below", "update main", "update popup", "exit popup" }, log);
            Assert.Equal(2, stack.ScreenCount);
            stack.add_screen(new Recorder { log = log, name = "popup", isPopup = true });
            log.Clear();
            // With a popup on top, drawing starts at the screen just below it: "main" and then
            // "popup" are drawn, and "below" is not.
            stack.draw();
            Assert.Equal(new[] { "draw main", "draw popup" }, log);
        }

        [Fact]
        public void SurvivalMenusFollowTheirInput()
        {
            var game = new BeatThemAllGame();
            var intro = Show(new SurvivalIntroScreen());
            Press(0, Buttons.Start);
            intro.handle_input();
            Assert.True(intro.to_be_removed);

            var custom = Show(new SurvivalCustomScreen());
            var mode = new GameMode.LevelTest();
            // The mode the custom screen should start is placed in init.game_mode. After the delay
            // it must be the current game mode.
            init.game_mode = mode;
            Release();
            Press(0, Buttons.Start);
            custom.handle_input();
            // The done flag is saved as soon as Start is pressed, while the mode change and
            // removal only happen after the delay.
            Assert.True(Helpers.persistent_data.GetBool("ScreenController.survival_custom_screen_done", false));
            Wait(ScreenController.delay_before_going_back_to_zero);
            Assert.Same(mode, HighLevelGameState.current.gameMode);
            Assert.True(custom.to_be_removed);
            // Cleared by hand to check that Back leaves the screen in place and that a later Start
            // removes it.
            custom.to_be_removed = false;
            Release();
            Press(0, Buttons.Back);
            custom.handle_input();
            Assert.False(custom.to_be_removed);
            Release();
            Press(0, Buttons.Start);
            custom.handle_input();
            Assert.True(custom.to_be_removed);

            var unlocks = Show(new SurvivalUnlocksScreen());
            // 721 gives range text beginning with "{C=" together with the resistant text, while
            // 720 gives the plain UnlocksWeaponRange key.
            SurvivalManager.Factors.WeaponUseRangeValue = 721;
            unlocks.update_gui();
            Assert.StartsWith("{C=", unlocks.gui.pWeaponRangeText.text);
            Assert.Equal("UnlocksWeaponResistant", unlocks.gui.pWeaponTextResistant.text);
            SurvivalManager.Factors.WeaponUseRangeValue = 720;
            unlocks.update_gui();
            Assert.Equal("UnlocksWeaponRange", unlocks.gui.pWeaponRangeText.text);
            game.Dispose();
        }

        [Fact]
        public void TouchpadTrainingAndVersusScreens()
        {
            Helpers.session.SetHumanControllerConfiguration(0, 0, 1, "default");
            Helpers.session.JoinSession(0);
            var touchpad = Show(new TouchpadConfigScreen());
            // Right trigger on pad 1 followed by two handle_input calls puts the screen in
            // joystick mode. Back then removes the screen and leaves no humans in the session.
            Press(1, Buttons.RightTrigger);
            touchpad.handle_input();
            touchpad.handle_input();
            Assert.True(touchpad.JoystickMode);
            ScreenController.Back();
            Assert.Equal(0, Helpers.session.GetHumanCount());
            Assert.True(touchpad.to_be_removed);

            var training = Show(new TrainingSelectScreen());
            // Side 1 has 10 tickets, which gives TicketPrice4. Rookie day changes this to
            // FreeRookieDay5. With 0 tickets and no rookie day, the ready text shows
            // TicketNotEnought5.
            SurvivalManager.ticketCountBySide[1] = 10;
            training.update_gui();
            Assert.Equal("TicketPrice4", training.gui.pTicketCountText.text);
            SurvivalManager.rookieDay = true;
            training.update_gui();
            Assert.Equal("FreeRookieDay5", training.gui.pTicketCountText.text);
            SurvivalManager.rookieDay = false;
            SurvivalManager.ticketCountBySide[1] = 0;
            training.update_gui();
            Assert.Equal("TicketNotEnought5", training.gui.pPlayerReadyText.text);
            // Put back to 10 because this static stays in place after the test ends.
            SurvivalManager.ticketCountBySide[1] = 10;

            var versus = Show(new VersusConfigScreen());
            Release();
            // With no buttons held the versus screen adds no human. An A press on pad 2 then sets
            // player 0's controller slot 0 to the value asserted below.
            versus.handle_input();
            Assert.Equal(0, Helpers.session.GetHumanCount());
            Press(2, Buttons.A);
            versus.handle_input();
            Assert.Equal(-2147483647, Helpers.session.GetController(0, 0));
        }

        static MetaGameConfigData.Stage Stage(string name, int levels)
        {
            // Builds a stage from the given number of new level assets, named by stage and index;
            // for example Stage("t0s0_", 2) gives Assets/test/t0s0_0.level and t0s0_1.level.
            var stage = new MetaGameConfigData.Stage { levelRefArray = new AssetRef_s<LevelData>[levels] };
            for (int i = 0; i < levels; i++)
                stage.levelRefArray[i] = Asset("Assets/test/" + name + i + ".level", new LevelData());
            return stage;
        }

        [Fact]
        public void CampaignFlowNextLevelRetryAndGameOver()
        {
            // Tier 0 holds stages of 2 levels and 1 level, and tier 1 holds one stage of one
            // level.
            MetaGameConfigData.instance = new MetaGameConfigData
            {
                tierArray = new[] { new MetaGameConfigData.Tier { stageArray = new[] { Stage("t0s0_", 2), Stage("t0s1_", 1) } }, new MetaGameConfigData.Tier { stageArray = new[] { Stage("t1s0_", 1) } } },
            };
            var tiers = MetaGameConfigData.instance.tierArray;
            Logic.GameEngine.current().start_session(Helpers.session);
            var mode = new GameMode.ChallengeOrCampaign { screenManager = program.mainMenu };
            // At levelId 0 the next level is the first stage's second level. At levelId 1 it is
            // tier 1's first level, not tier 0's second stage.
            Assert.Equal(tiers[0].stageArray[0].levelRefArray[1], mode.NextLevelRef);
            mode.levelId = 1;
            Assert.Equal(tiers[1].stageArray[0].levelRefArray[0], mode.NextLevelRef);
            mode.levelId = 0;

            // The flow shown is intro screen, then stage-start cutscene, then gameplay, then
            // summary once the half-second wait has run.
            mode.start();
            Assert.IsType<LevelIntroScreen>(program.mainMenu.TopScreen);
            mode.stage_start_transition();
            Assert.Equal(GameMode.ChallengeOrCampaign.StateEnum.stageStartCutscene, mode.state);
            Assert.IsType<Cutscene.CutsceneScreen>(program.mainMenu.TopScreen);
            mode.next();
            Assert.Equal(GameMode.ChallengeOrCampaign.StateEnum.gameplay, mode.state);
            Assert.Contains(program.mainMenu.screenList, s => s is GameplayScreen);
            mode.next();
            Wait(0.5f);
            Assert.Equal(GameMode.ChallengeOrCampaign.StateEnum.summary, mode.state);

            mode.retry();
            Wait(0.5f);
            Assert.Equal(GameMode.ChallengeOrCampaign.StateEnum.retry, mode.state);
            mode.next();
            Wait(0.5f);
            Assert.Equal(GameMode.ChallengeOrCampaign.StateEnum.gameplay, mode.state);
            // After game_over the mode stays in gameplay for the first second of waiting and
            // reaches retry during the second.
            mode.game_over();
            Wait(1f);
            Assert.Equal(GameMode.ChallengeOrCampaign.StateEnum.gameplay, mode.state);
            Wait(1f);
            Assert.Equal(GameMode.ChallengeOrCampaign.StateEnum.retry, mode.state);
        }

        [Fact]
        public void SaveGameRules()
        {
            var save = program.saveGame = SaveGame.create_default(3, 1, 1);
            // Sets playable 1's progression to 4. The 30 seconds are added to every playable, as
            // the All check shows.
            save.set_alternative_moves_progression(4, 1);
            save.increase_seconds_played(30);
            Assert.Equal(4, save.playableInfoByPlayableId[1].alternativeMovesProgression);
            Assert.All(save.playableInfoByPlayableId, p => Assert.Equal(30u, p.secondsPlayed));

            Logic.GameEngine.current().start_session(Helpers.session);
            var player = Logic.GameEngine.current().get_player();
            // The saved selection reaches the live player's alternative-move config, so a session
            // must be started first.
            save.set_alternative_move_selection(0, 0, AlternateMoveEnum.blitz, true);
            Assert.True(player.get_player_data().altMoveConfig.altMoveByMoveId[(int)AlternateMoveEnum.blitz]);

            // With this config and next pack 1, a first check sends no achievement event. Once pc1
            // is marked completed in the first slot's first stage, a second check sends exactly
            // one event and adds the campaign_end overlay.
            MetaGameConfigData.instance = new MetaGameConfigData { packIndexByPackId = new[] { 0, 2 } };
            save.nextUnlockablePackId = 1;
            int sent = Collection.static_instance.achievement1Event.sentList.Count;
            save.check_achievements();
            Assert.Equal(sent, Collection.static_instance.achievement1Event.sentList.Count);
            save.storySaveSlotArray[0].tierArray[0].stageArray[0].playableCompleted["pc1"] = true;
            save.check_achievements();
            Assert.Equal(sent + 1, Collection.static_instance.achievement1Event.sentList.Count);
            Assert.Contains("campaign_end", Hud.specialOverlayList);
        }

        [Fact]
        public void ConfigurationInitAndSave()
        {
            program.config = null;
            UserData.clear = false;
            // With no config loaded, init creates one with the default touchpad x.
            Configuration.init();
            Assert.Equal(Configuration.TouchPadConfig.touchPadDefaultX, program.config.deviceControlerConfig.touchPadX);
            program.config.deviceControlerConfig.touchPadScale = 3;
            // A touchpad scale of 3 is replaced with 10 by the next init. A music volume of 150 is
            // lowered to 100 by save, and the file read back holds both values.
            Configuration.init();
            Assert.Equal(10, program.config.deviceControlerConfig.touchPadScale);

            program.config.musicVolume = 150;
            Configuration.save();
            Assert.Equal(100, program.config.musicVolume);
            var loaded = Configuration.load();
            Assert.Equal(100, loaded.musicVolume);
            Assert.Equal(10, loaded.deviceControlerConfig.touchPadScale);
        }

        [Fact]
        public void InputUpdatePollsKeyboardAsPadZero()
        {
            using var game = new BeatThemAllGame();
            // Keyboard.SetKeys is non-public, so it is called by reflection to set which keys are
            // down.
            var setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);
            setKeys.Invoke(null, new object[] { new List<Keys> { Keys.P, Keys.Left } });
            // First update with P and Left down: Start is newly pressed and DPadLeft is held. A
            // second update with the same keys reads Start as held but not new. Clearing the keys
            // releases Start.
            input.update();
            Assert.True(input.is_pressed(0, Buttons.Start));
            Assert.True(input.is_held(0, Buttons.DPadLeft));
            input.update();
            Assert.False(input.is_pressed(0, Buttons.Start));
            Assert.True(input.is_held(0, Buttons.Start));
            setKeys.Invoke(null, new object[] { new List<Keys>() });
            input.update();
            Assert.False(input.is_held(0, Buttons.Start));
        }

        [Fact]
        public void StartShowsTitleAndKeyPressesLeadIntoALevel()
        {
            // Clears any mode left by an earlier test so that startup reaches the title screen.
            init.game_mode = null;
            using var game = new BeatThemAllGame();
            game.RunOneFrame();
            Assert.IsType<TitleScreen>(program.mainMenu.TopScreen);
            // guiInstance is private on GameScreen and is read by reflection to check that the
            // title screen uses the title gui asset.
            Assert.Same(main.Globals.titleScreenGui.Asset, ((GuiNodeInstance)typeof(GameScreen).GetField("guiInstance", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(program.mainMenu.TopScreen))._data);

            var setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);
            // Two press-and-release cycles of P, one frame per key set, after which
            // GetParticipantCount(1) must return 1.
            foreach (var keys in new[] { new List<Keys> { Keys.P }, new List<Keys>(), new List<Keys> { Keys.P }, new List<Keys>() })
            {
                setKeys.Invoke(null, new object[] { keys });
                game.RunOneFrame();
            }
            Assert.Equal(1, Helpers.session.GetParticipantCount(1));
            // Runs up to 180 more frames until a gameplay session is active. The session must use
            // the campaign mode and hold at least one level state.
            for (int i = 0; i < 180 && !program.gameplaySessionActive; i++)
                game.RunOneFrame();
            Assert.True(program.gameplaySessionActive);
            Assert.IsType<GameMode.ChallengeOrCampaign>(init.game_mode);
            Assert.NotEmpty(BeatThemAll.Gameplay.game.state.levelStateList);
            program.exit_gameplay_session(false);
        }

        [Fact]
        public void SurvivalStartsAGeneratedLevel()
        {
            var level = Asset("Assets/test/survival.level", new LevelData());
            var biome = new Gameplay.SurvivalBiome { levelArray = new[] { new Gameplay.SurvivalBiomeLevel { levelRef = level } } };
            // One biome with one level, started with seed 1. Restarting in Survival mode and
            // running one menu update must load that level as the only survival level.
            Gameplay.SurvivalRun.start(new Gameplay.SurvivalConfigData { biomeArray = new[] { biome } }, new RandomGenerator(1));
            HighLevelGameState.current.Restart(new GameMode.Survival { seed = 5 });
            program.mainMenu.update();
            Assert.Single(program.survivalCampaign.survivalLevelList);
            Assert.Equal(level, Gameplay.game.LevelState.levelDataRef);
            program.exit_gameplay_session(false);
        }
    }
}
