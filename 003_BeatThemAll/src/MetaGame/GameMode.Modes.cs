/*
 * Maps each single-level game mode's events (start, next, retry, game over, quit) onto either a
 * fresh gameplay screen or a transition to the hub state. Every restart goes through
 * start_gameplay, which pushes a new GameplayScreen; the modes that track state set it to gameplay
 * first. Each mode also names the level it plays and the next one, picks its difficulty settings
 * from Gameplay.Hub, and defines which fields make two instances of it equal.
 */
namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The single-level modes: each starts on the gameplay screen; next and retry play the level
    /// again, quit goes back to the hub.
    /// </summary>
    public abstract partial class GameMode
    {
        /// <summary>
        /// Every restart pushes a new GameplayScreen instead of reusing one, so its started flag is
        /// false again and its first update starts a new gameplay session.
        /// </summary>
        protected void start_gameplay()
        {
            push_screen(new GameplayScreen(), show_screen: false);
        }

        public sealed partial class Versus
        {
            public override CommonLib.AssetRef_s<LevelData> LevelRef => levelDataRef;
            /// <summary>
            /// The next level is the same reference as the current one, so on_next replays the
            /// arena's level.
            /// </summary>
            public override CommonLib.AssetRef_s<LevelData> NextLevelRef => levelDataRef;
            public CommonLib.AssetRef_s<LevelData> levelDataRef;

            protected override void on_start()
            {
                state = StateEnum.gameplay;
                start_gameplay();
            }

            protected override void on_next() => on_start();
            protected override void on_retry() => on_start();
            /// <summary>
            /// Losing ends the versus match the same way quitting does: straight back to the hub.
            /// </summary>
            protected override void on_game_over() => on_quit();
            protected override void on_quit() => State.StateMachine.instance.transition_to(State.Hub.instance);
            /// <summary>
            /// Versus ignores the saved difficulty: the arcade lookup always returns the first
            /// difficulty entry.
            /// </summary>
            public override Gameplay.DifficultySettings get_difficulty_settings() => Gameplay.Hub.get_difficulty_settings_arcade(0);
            /// <summary>
            /// other must be a Versus or the cast throws; arenaId and state are compared, the level
            /// reference is not.
            /// </summary>
            protected override bool internal_equal_to(GameMode other) => ((Versus)other).arenaId == arenaId && ((Versus)other).state == state;
        }

        public sealed partial class LevelTest
        {
            public override CommonLib.AssetRef_s<LevelData> LevelRef => levelDataRef;
            public override CommonLib.AssetRef_s<LevelData> NextLevelRef => levelDataRef;

            /// <summary>
            /// LevelTest never sets state; every event except quit, game over included, just pushes
            /// another gameplay screen.
            /// </summary>
            protected override void on_start() => start_gameplay();
            protected override void on_next() => start_gameplay();
            protected override void on_retry() => start_gameplay();
            protected override void on_game_over() => start_gameplay();
            protected override void on_quit() => State.StateMachine.instance.transition_to(State.Hub.instance);
            public override Gameplay.DifficultySettings get_difficulty_settings() => Gameplay.Hub.get_difficulty_settings(0, 0);
            /// <summary>
            /// Two level tests are equal on level and seed alone; state is not compared.
            /// </summary>
            protected override bool internal_equal_to(GameMode other) => ((LevelTest)other).levelDataRef == levelDataRef && ((LevelTest)other).seed == seed;
        }

        public sealed partial class Survival
        {
            /// <summary>
            /// Survival levels are generated from the seed, not read from a level file.
            /// </summary>
            public override CommonLib.AssetRef_s<LevelData> LevelRef => CommonLib.AssetRef_s<LevelData>.Null;
            /// <summary>
            /// With no next level reference, on_next moves on by raising levelId instead.
            /// </summary>
            public override CommonLib.AssetRef_s<LevelData> NextLevelRef => CommonLib.AssetRef_s<LevelData>.Null;

            protected override void on_start()
            {
                state = StateEnum.gameplay;
                start_gameplay();
            }

            protected override void on_next()
            {
                // Raising levelId before restarting makes the next run a new survival level; retry
                // leaves levelId as it is and replays the same one.
                levelId++;
                on_start();
            }

            protected override void on_retry() => on_start();
            /// <summary>
            /// Unlike Training, a lost survival run is not restarted: it ends at the hub.
            /// </summary>
            protected override void on_game_over() => State.StateMachine.instance.transition_to(State.Hub.instance);
            protected override void on_quit() => State.StateMachine.instance.transition_to(State.Hub.instance);
            /// <summary>
            /// levelId is passed as the stage id, though Hub.get_difficulty_settings chooses its
            /// entry only by the saved difficulty.
            /// </summary>
            public override Gameplay.DifficultySettings get_difficulty_settings() => Gameplay.Hub.get_difficulty_settings(0, levelId);
            protected override bool internal_equal_to(GameMode other) => ((Survival)other).seed == seed && ((Survival)other).levelId == levelId && ((Survival)other).state == state;
        }

        public sealed partial class Training
        {
            /// <summary>
            /// Always the first level of stage stageId in tier 0 of the current configuration;
            /// stageId must be a valid index into stageArray.
            /// </summary>
            public override CommonLib.AssetRef_s<LevelData> LevelRef => Configuration.MetaGame.current_config().tierArray[0].stageArray[stageId].levelRefArray[0];
            public override CommonLib.AssetRef_s<LevelData> NextLevelRef => LevelRef;

            protected override void on_start()
            {
                state = StateEnum.gameplay;
                start_gameplay();
            }

            protected override void on_next() => on_start();
            protected override void on_retry() => on_start();
            /// <summary>
            /// Game over restarts the same training stage.
            /// </summary>
            protected override void on_game_over() => on_start();
            protected override void on_quit() => State.StateMachine.instance.transition_to(State.Hub.instance);
            public override Gameplay.DifficultySettings get_difficulty_settings() => Gameplay.Hub.get_difficulty_settings(0, stageId);
            /// <summary>
            /// Equality covers mode as well as stageId and state.
            /// </summary>
            protected override bool internal_equal_to(GameMode other) => ((Training)other).stageId == stageId && ((Training)other).mode == mode && ((Training)other).state == state;
        }
    }
}
