using Microsoft.Xna.Framework.Input;
using EndSessionEnum = BeatThemAll.Gameplay.com_to_meta_game.EndSessionEnum;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The screen of a running level: it starts the gameplay session on its first update, pauses
    /// on Start, and hands the end of the session (success or game over) to the game mode.
    /// </summary>
    public sealed class GameplayScreen : GameScreen
    {
        public bool isPaused;
        public float bottom, top, left, right;
        bool started;

        public override void update_gui()
        {
            if (!started)
            {
                started = true;
                program.start_gameplay_session();
            }
            var state = Gameplay.game.state;
            var gameMode = HighLevelGameState.current.gameMode;
            if (state == null || gameMode == null || state.endSession == EndSessionEnum.none)
                return;
            var endSession = state.endSession;
            state.endSession = EndSessionEnum.none;
            if (endSession == EndSessionEnum.gameOver)
                gameMode.game_over();
            else
                gameMode.next();
        }

        public override void handle_input()
        {
            if (Helpers.input.ButtonPressed(Buttons.Start))
            {
                isPaused = true;
                program.ScreenManager.add_screen(new InGameMenuScreen(this));
            }
        }

        public override void draw()
        {
            if (Gameplay.game.state != null)
                com_to_meta_game.draw_gameplay(Gameplay.game.state, Time.frameTime, 1f);
        }

        public override void exit()
        {
            program.exit_gameplay_session();
            base.exit();
        }
    }

    /// <summary>
    /// The pause menu over the gameplay: Start resumes, Back quits the game mode.
    /// </summary>
    public sealed class InGameMenuScreen : MenuScreen
    {
        readonly GameplayScreen gameplayScreen;

        public InGameMenuScreen(GameplayScreen gameplayScreen)
        {
            this.gameplayScreen = gameplayScreen;
            isPopup = true;
        }

        public override void handle_input()
        {
            if (Helpers.input.ButtonPressed(Buttons.Start))
            {
                gameplayScreen.isPaused = false;
                release();
            }
            else if (Helpers.input.ButtonPressed(Buttons.Back))
            {
                release();
                program.ScreenManager.remove_screen(gameplayScreen);
                HighLevelGameState.current.gameMode?.quit();
            }
        }
    }

    /// <summary>
    /// A screen shown for a while (or until Start when it can be skipped), then gone.
    /// </summary>
    public class TimedScreen : GameScreen
    {
        public float duration = 2f;
        public bool skippable = true;
        public float elapsed;

        public override void update_gui()
        {
            base.update_gui();
            elapsed += Time.frameTime;
            if (elapsed >= duration && !to_be_removed)
                end();
        }

        public override void handle_input()
        {
            if (skippable && Helpers.input.ButtonPressed(Buttons.Start))
                end();
        }

        void end()
        {
            remove_self();
            on_end();
        }

        protected virtual void on_end()
        {
        }
    }

    /// <summary>
    /// The level presentation before a stage: the stage starts when it ends.
    /// </summary>
    public sealed class LevelIntroScreen : TimedScreen
    {
        protected override void on_end()
        {
            (HighLevelGameState.current.gameMode as GameMode.ChallengeOrCampaign)?.stage_start_transition();
        }
    }

    public sealed class StoryLevelIntroScreen : TimedScreen
    {
        public StoryLevelIntroScreen()
        {
            isPopup = true;
        }
    }

    public sealed class ArcadeRanksScreen : TimedScreen
    {
        public ArcadeRanksScreen()
        {
            isPopup = true;
        }
    }

    public sealed class StateTransitionScreen : TimedScreen
    {
        public int state_transition_id;
        public bool show_bg;
        public bool show_player_gui;

        public StateTransitionScreen(int state_transition_id, bool is_cancellable, bool show_bg, bool show_player_gui)
        {
            this.state_transition_id = state_transition_id;
            skippable = is_cancellable;
            this.show_bg = show_bg;
            this.show_player_gui = show_player_gui;
        }
    }

    /// <summary>
    /// Character choice inside a level; the gameplay goes on when it closes.
    /// </summary>
    public sealed class CharacterSelectScreen : TimedScreen
    {
        public int helpId;
        public bool isInGame;

        public CharacterSelectScreen(int helpId, bool isInGame)
        {
            this.helpId = helpId;
            this.isInGame = isInGame;
        }

        protected override void on_end()
        {
            if (isInGame)
                program.ScreenManager.add_screen(new GameplayScreen());
        }
    }

    public sealed class TrialSuperCoachScreen : TimedScreen
    {
        public float bottom, top, left, right;

        public TrialSuperCoachScreen()
        {
            isPopup = true;
        }
    }

    public static class CutsceneConfiguration
    {
        public enum Id { none, campaign_end_video }
    }

    public static class Cutscene
    {
        /// <summary>
        /// What the intro cutscene of a level shows.
        /// </summary>
        public sealed class LevelIntroData
        {
            public int stageId;
            public int levelId;
        }

        /// <summary>
        /// A cutscene; the game mode goes on (next) when it ends.
        /// </summary>
        public sealed class CutsceneScreen : TimedScreen
        {
            public CutsceneConfiguration.Id id;
            public int section_id;
            public LevelIntroData data;
            public int[] kirbySetup;

            /// <summary>
            /// A cutscene of none has nothing to show: it ends on its first update.
            /// </summary>
            public CutsceneScreen(CutsceneConfiguration.Id config, bool skippable, int usable_duration, LevelIntroData data)
            {
                id = config;
                this.skippable = skippable;
                duration = config == CutsceneConfiguration.Id.none ? 0 : usable_duration;
                this.data = data;
            }

            public CutsceneScreen(CutsceneConfiguration.Id config, int section_id, int usable_duration)
                : this(config, true, usable_duration, null)
            {
                this.section_id = section_id;
            }

            public void kirby_setup(bool lastLevelOfHub, int difficulty, int flatStageId, int stage, int p1Score, int p2Score, int p3Score, bool fourVsFour)
            {
                kirbySetup = new[] { lastLevelOfHub ? 1 : 0, difficulty, flatStageId, stage, p1Score, p2Score, p3Score, fourVsFour ? 1 : 0 };
            }

            protected override void on_end()
            {
                HighLevelGameState.current.gameMode?.next();
            }
        }
    }

    /// <summary>
    /// The menu controller of an online session, with its own screen stack (none here).
    /// </summary>
    public sealed class MenuGameController2
    {
        public static MenuGameController2 menuGameController;
        public ScreenManager screenManager;
        public float cursor;

        public float current_menu_main_animation_cursor() => cursor;
    }
}
