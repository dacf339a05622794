/*
 * Drives the shipped campaign end to end through the real frame loop: held keys are injected into
 * MonoGame's Keyboard by reflection, each frame runs input.update and then program.update, and the
 * tests check which screen and level are active after walking to the level end or after the hero
 * dies. Both tests share static game state, so they sit in the "game state" collection and end the
 * gameplay session they start.
 */
using System.Collections.Generic;
using System.Reflection;
using BeatThemAll.Gameplay;
using BeatThemAll.MetaGame;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BeatThemAll.Tests
{
    [Collection("game state")]
    public class CampaignFlowTests
    {
        /// <summary>
        /// A non-public static Keyboard method, found by reflection, through which Frames sets the
        /// held keys; if it were not found, GetMethod would give null and every Frames call would
        /// fail on Invoke.
        /// </summary>
        static readonly MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);

        // Program frames (as BeatThemAllGame.Update runs them) with keys held, then one without.
        static void Frames(int count, params Keys[] keys)
        {
            setKeys.Invoke(null, new object[] { new List<Keys>(keys) });
            // The loop runs count + 1 frames, count with the keys held and a last one with none,
            // so Frames(1, Keys.P) gives one frame of P and one of release, and two such calls
            // make two separate presses.
            for (int i = 0; i <= count; i++)
            {
                if (i == count)
                    setKeys.Invoke(null, new object[] { new List<Keys>() });
                input.update();
                program.update();
            }
        }

        // The shipped campaign from the title: P joins, P starts, and its first level runs.
        static BeatThemAllGame StartCampaign()
        {
            // The save goes to a file in the temp folder, so the test writes no save outside it.
            program.saveGamePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bta-flow-save.dat");
            Helpers.session = new GameSession();
            Helpers.persistent_data.SetInt("loaded_save_count", 1);
            MetaGameConfigData.instance = null;
            init.game_mode = new GameMode.ChallengeOrCampaign();
            var game = new BeatThemAllGame();
            program.static_init();
            program.initialize();
            // A fixed 1/60 s frame time ties frame counts to seconds: the 180 idle frames below
            // are three seconds for the level to start.
            Time.frameTime = 1f / 60;
            Frames(1, Keys.P);
            Frames(1, Keys.P);
            Frames(180);
            Assert.True(program.gameplaySessionActive);
            Assert.Equal("Assets/Levels/lvl_start.asset", Gameplay.game.LevelState.levelDataRef.path);
            return game;
        }

        [Fact]
        public void WalkingToTheLevelEndLeadsThroughTheSummaryToTheNextLevel()
        {
            using var game = StartCampaign();
            // Holding Right for 300 frames, five seconds, walks the hero to the level end; the 40
            // idle frames after it let the session close and the summary screen open.
            Frames(300, Keys.Right);
            Frames(40);
            Assert.False(program.gameplaySessionActive);
            Assert.IsType<StageSummaryScreen>(program.mainMenu.TopScreen);

            Frames(1, Keys.P);
            Frames(1, Keys.P);
            Frames(150);
            Assert.True(program.gameplaySessionActive);
            Assert.Equal("Assets/Levels/lvl_start2.asset", Gameplay.game.LevelState.levelDataRef.path);
            // Ending the session here leaves the shared static game state with no session running
            // for the next test in the collection.
            program.exit_gameplay_session(false);
        }

        [Fact]
        public void AGameOverOffersRetryWhichPlaysTheLevelAgain()
        {
            using var game = StartCampaign();
            var hero = Gameplay.game.LevelState.characterList.Find(c => c.IsPlayerLinked);
            // Taking away the hero's whole Life kills it in one hit, with no enemy involved.
            hero.life_substract(hero.Life, UiEventTypeEnum.damage, null);
            Frames(150);
            Assert.False(program.gameplaySessionActive);
            Assert.IsType<StoryRetryScreen>(program.mainMenu.TopScreen);

            Frames(1, Keys.P);
            Frames(90);
            Assert.True(program.gameplaySessionActive);
            Assert.Equal("Assets/Levels/lvl_start.asset", Gameplay.game.LevelState.levelDataRef.path);
            Assert.False(Gameplay.game.LevelState.characterList.Find(c => c.IsPlayerLinked).Dead);
            program.exit_gameplay_session(false);
        }
    }
}
