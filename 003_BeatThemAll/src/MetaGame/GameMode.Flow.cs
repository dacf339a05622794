using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// What every mode shares: the screen stack it pushes its screens to, the public steps that
    /// run the mode's hooks, the music states and the level presentation.
    /// </summary>
    public abstract partial class GameMode
    {
        /// <summary>
        /// Maps a tier slot (up to the tier count, inclusive) to the tier it plays.
        /// </summary>
        public static int[] s_tierRemap = { 0, 1, 2, 3, 4, 5, 6, 7 };

        public ScreenManager screenManager;
        public int new_can_move_on;
        public int new_level_id;
        public int new_stage_id;
        public ChallengeType challenge_type;
        public DemoCapturer demo_capturer = new DemoCapturer();
        public int[] musicStates = new int[3];
        public bool musicAtStart;
        public List<(int stage, int level)> levelPresentationList = new List<(int, int)>();
        public bool campaignEnded;

        public sealed class DemoCapturer
        {
            public string folder;

            public void set_folder(string value) => folder = value;
        }

        public void start() => on_start();
        public void next() => on_next();
        public void retry() => on_retry();
        public void quit() => on_quit();
        public void game_over() => on_game_over();

        public void request_next() => next();

        public CommonLib.AssetRef_s<LevelData> level_ref() => LevelRef;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void reset_music_state_in_game()
        {
        }

        protected void set_music_states(int track, int state, int track2, bool atStart)
        {
            musicStates[0] = track;
            musicStates[1] = state;
            musicStates[2] = track2;
            musicAtStart = atStart;
            audio.set_music_manager_state(track + "_" + state);
        }

        /// <summary>
        /// Pushes a screen of the mode on its stack (the program's when the mode has none).
        /// </summary>
        protected void push_screen(GameScreen screen, bool show_screen = true, Sound.Id sound = Sound.Id.DISPLAY_SCREEN)
        {
            screenManager ??= program.ScreenManager;
            screenManager.add_screen(screen);
            if (show_screen)
                Sound.Manager.current().request_sound(sound_id: sound);
        }

        protected void new_level_presentation(int stageId, int levelId, PlayMusicTrigger trigger)
        {
            new_stage_id = stageId;
            new_level_id = levelId;
            levelPresentationList.Add((stageId, levelId));
            trigger?.apply();
        }

        protected void pop_level_presentation()
        {
            if (levelPresentationList.Count > 0)
                levelPresentationList.RemoveAt(levelPresentationList.Count - 1);
        }

        protected void transition_to_campaign_end()
        {
            campaignEnded = true;
            State.StateMachine.instance.transition_to(State.Hub.instance);
            Helpers.menu_manager.Show(ScreenEnum.TitleScreen);
        }

        /// <summary>
        /// Settings saved with the configuration; custom_save edits them before they are saved.
        /// </summary>
        protected void flush_save_config(System.Action<Configuration> custom_save)
        {
            var config = program.config ?? (program.config = new Configuration());
            config.trialData ??= new Configuration.TrialData();
            custom_save?.Invoke(config);
            Configuration.save();
        }

        protected int get_stage_save_result_id() => new_stage_id;

        protected int entr_boss_rush_consecutive_chall_index() => new_stage_id;
    }

    public enum ChallengeType
    {
        normal,
        bossRush,
    }

    public abstract partial class GameMode
    {
        public sealed partial class ChallengeOrCampaign
        {
            /// <summary>
            /// The flow moves to state after delay seconds, with the music trigger applied then. The
            /// level's screen leaves (its session ends) for what the new state shows: the summary,
            /// the retry offer after a game over (a retry chosen there plays the level again), or the
            /// level.
            /// </summary>
            void transition_to(StateEnum target, float delay, PlayMusicTrigger trigger = null)
            {
                Action.delay_fixed(delay, () =>
                {
                    var previous = state;
                    state = target;
                    trigger?.apply();
                    screenManager ??= program.ScreenManager;
                    screenManager.screenList.FindAll(s => s is GameplayScreen).ForEach(screenManager.remove_screen);
                    switch (target)
                    {
                        case StateEnum.summary:
                            push_screen(new StageSummaryScreen());
                            break;
                        case StateEnum.retry:
                            if (previous == StateEnum.retry)
                                next();
                            else
                                push_screen(new StoryRetryScreen(true));
                            break;
                        case StateEnum.gameplay:
                            transition_to_gameplay();
                            break;
                    }
                });
            }

            /// <summary>
            /// Leaving the summary: the next level of the stage, else the stage ends and the next
            /// stage starts. After the last stage the campaign ends and the title comes back.
            /// </summary>
            public void summary_end_transition()
            {
                if (levelId + 1 < CurrentStage.levelRefArray.Length)
                {
                    levelId++;
                    stage_start_transition();
                    return;
                }
                stage_end_transition();
                levelId = 0;
                if (stageId + 1 < CurrentStageArray.Length)
                {
                    stageId++;
                    stage_start_transition();
                    return;
                }
                stageId = 0;
                demo_end_campaign();
            }

            protected override bool internal_equal_to(GameMode other)
            {
                var o = (ChallengeOrCampaign)other;
                return o.tierId == tierId && o.stageId == stageId && o.levelId == levelId && o.difficultyId == difficultyId && o.mode == mode && o.state == state;
            }
        }
    }
}
