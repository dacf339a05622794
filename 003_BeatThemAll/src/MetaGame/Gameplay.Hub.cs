/*
 * Holds the game-side state the meta game reads between levels: the save data, the difficulty
 * tables, and the scores and stage results the HUD shows. Hub and its nested GameState are single
 * instances reached through current(); DifficultyData is one shared table of four entries, and the
 * difficulty lookups index it with the saved difficulty id. GameHud keeps its scores in static
 * fields and stores finished stages on a list used as a stack, pushed after a level and popped
 * later.
 */
using System.Collections.Generic;
using BeatThemAll.MetaGame;

namespace BeatThemAll.Gameplay
{
    /// <summary>
    /// The hub between levels: the save data, the level being played and the difficulty.
    /// </summary>
    public sealed class Hub
    {
        public sealed class DifficultyConfig
        {
            public bool isHard;
            public DifficultySettings settings = new DifficultySettings();
        }

        public sealed class DifficultyData
        {
            /// <summary>
            /// Four entries, and the last two are flagged hard, so 0 to 3 are the only difficulty
            /// ids the lookups can index.
            /// </summary>
            public DifficultyConfig[] difficultyConfigArray = { new DifficultyConfig(), new DifficultyConfig(), new DifficultyConfig { isHard = true }, new DifficultyConfig { isHard = true } };
        }

        /// <summary>
        /// The difficulty the player picked (stored in the save).
        /// </summary>
        public sealed class GameState
        {
            static readonly GameState instance = new GameState();

            public static GameState current() => instance;

            /// <summary>
            /// Returns 0 when there is no save data.
            /// </summary>
            public int get_selected_difficulty() => get_save_data()?.difficultyId ?? 0;
        }

        static readonly Hub instance = new Hub();
        static readonly DifficultyData difficultyData = new DifficultyData();
        public static bool playableCharacter0IsVampire;
        public static bool survivalAllowed = true;
        public List<int> unlockedMontageList = new List<int>();

        public static Hub current() => instance;

        public static BeatThemAll.MetaGame.SaveGame get_save_data() => program.saveGame;

        /// <summary>
        /// Null when no game mode is set; otherwise the asset of the current mode's LevelRef.
        /// </summary>
        public static LevelData get_cached_current_level_data() => HighLevelGameState.current.gameMode?.LevelRef.Asset;

        public static DifficultyData get_difficulty_data() => difficultyData;

        /// <summary>
        /// tierId and stageId do not pick the entry; only the saved difficulty id does, with 0 when
        /// there is no save. A saved id of 2 returns the settings of the first hard entry.
        /// </summary>
        public static DifficultySettings get_difficulty_settings(int tierId, int stageId) => difficultyData.difficultyConfigArray[get_save_data()?.difficultyId ?? 0].settings;

        /// <summary>
        /// Always the first entry, whatever the stage or the save.
        /// </summary>
        public static DifficultySettings get_difficulty_settings_arcade(int stageId) => difficultyData.difficultyConfigArray[0].settings;

        public static bool survival_allowed() => survivalAllowed;

        /// <summary>
        /// A list, so unlocking the same id twice stores it twice.
        /// </summary>
        public void unlocked_play_montage(int id) => unlockedMontageList.Add(id);
    }

    /// <summary>
    /// Scores the HUD shows, and the results of the stage being played, kept per player.
    /// </summary>
    public static class GameHud
    {
        public sealed class LevelResult
        {
            public int score;
            public int time;
        }

        public sealed class StageResults
        {
            public bool mainPlayer;
            public List<LevelResult> levelResults = new List<LevelResult>();
        }

        public sealed class PlayerHudInfo
        {
            public sealed class HudData
            {
                public int display_score;
            }

            public Hud.HudConfig.Type hudType;
            public int playerNumber;
            public HudData hudData = new HudData();
        }

        public sealed class HudInfo
        {
            public List<PlayerHudInfo> playerHudInfoList = new List<PlayerHudInfo>();
        }

        /// <summary>
        /// The total at the last push_stage_results; its difference from total_score is the score
        /// of the stage in progress.
        /// </summary>
        public static int frozen_total_score;
        public static int total_score;
        public static int frozen_stage_id;
        public static HudInfo hud_info = new HudInfo();
        public static List<StageResults> stageResultsStack = new List<StageResults>();

        /// <summary>
        /// Freezes the stage results of the level just played (its score) on top of the stack.
        /// </summary>
        public static void push_stage_results(bool mainPlayer)
        {
            var results = new StageResults { mainPlayer = mainPlayer };
            // Only the score since the last push is stored: with total_score 1500 and
            // frozen_total_score 1000, the level result holds 500 and the frozen total becomes
            // 1500. time stays 0.
            results.levelResults.Add(new LevelResult { score = total_score - frozen_total_score });
            stageResultsStack.Add(results);
            frozen_total_score = total_score;
        }

        /// <summary>
        /// Takes the top stage results off the stack (empty results when there are none).
        /// </summary>
        public static StageResults pop_stage_results(string characterId)
        {
            if (stageResultsStack.Count == 0)
                return new StageResults { levelResults = { new LevelResult() } };
            var results = stageResultsStack[stageResultsStack.Count - 1];
            // Last in, first out: the most recently pushed results come back first.
            stageResultsStack.RemoveAt(stageResultsStack.Count - 1);
            return results;
        }
    }

    public static class MissionObjective
    {
        public const int ExecutionId = 1;
        public const int OneHitId = 2;
    }
}
