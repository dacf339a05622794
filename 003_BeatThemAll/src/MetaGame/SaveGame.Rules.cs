/*
 * Holds the story progression a save keeps, per difficulty slot, tier and stage, down to each
 * level's score, time and kills, along with the arcade bests and the achievement ids.
 * create_default builds the four slots with every tier and stage filled. createFromHudResult packs
 * one finished stage into a throwaway slot, and update_story_save_slot merges that slot into the
 * save's slot of the same difficulty. The merge only ever raises the furthest stage and each
 * level's score, and the achievement and arcade helpers likewise only add or raise.
 */
using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The story progression kept in the save, the arcade scores, and the save's achievements.
    /// </summary>
    public sealed partial class SaveGame
    {
        /// <summary>
        /// One killed (or not yet killed) enemy of a level.
        /// </summary>
        public sealed class KillStatus
        {
            [Tag(1)] public bool killed;
            [Tag(2)] public bool took_damages;

            /// <summary>
            /// kill_status just reads killed, and received_damage only ever sets took_damages;
            /// nothing here clears it.
            /// </summary>
            public bool kill_status() => killed;
            public void received_damage() => took_damages = true;
        }

        public sealed class LevelResult
        {
            [Tag(1)] public int score;
            [Tag(2)] public int time;
            [Tag(3)] public Dictionary<string, KillStatus> kill_statuses = new Dictionary<string, KillStatus>();
        }

        public sealed class StageSave
        {
            [Tag(1)] public LevelResult[] levelResultArray = new LevelResult[0];
            [Tag(2)] public int[] levelArray = new int[0];
            /// <summary>
            /// has_completed_campaign counts the stage as done as soon as any one value is true,
            /// whatever its key.
            /// </summary>
            [Tag(3)] public Dictionary<string, bool> playableCompleted = new Dictionary<string, bool>();
            [Tag(4)] public bool everEnteredKirby;
        }

        public sealed class TierSave
        {
            [Tag(1)] public StageSave[] stageArray = new StageSave[0];
        }

        public sealed partial class StorySaveSlot
        {
            /// <summary>
            /// tierArray is what has_completed_campaign walks, while the flat stageArray is what
            /// stage_ever_enter_kirby, createFromHudResult and update_story_save_slot index by
            /// stage id.
            /// </summary>
            [Tag(3)] public TierSave[] tierArray = new TierSave[0];
            [Tag(4)] public StageSave[] stageArray = new StageSave[0];

            /// <summary>
            /// Every stage of every tier was completed with some playable character.
            /// </summary>
            public bool has_completed_campaign()
            {
                // A slot with no tiers never counts as completed, but a tier with an empty
                // stageArray passes, since its inner loop finds nothing to fail.
                if (tierArray.Length == 0)
                    return false;
                foreach (var tier in tierArray)
                    foreach (var stage in tier.stageArray)
                        if (!stage.playableCompleted.ContainsValue(true))
                            return false;
                return true;
            }

            public bool stage_ever_enter_kirby(int flatStageId) => flatStageId >= 0 && flatStageId < stageArray.Length && stageArray[flatStageId].everEnteredKirby;

            /// <summary>
            /// The index of the best (highest score) result of the stage, or -1 without any.
            /// </summary>
            public int get_best_level_result_index(LevelData level, SaveGame save)
            {
                int best = -1;
                foreach (var stage in stageArray)
                    for (int i = 0; i < stage.levelResultArray.Length; i++)
                        if (best < 0 || stage.levelResultArray[i].score > stage.levelResultArray[best].score)
                            best = i;
                return best;
            }

            /// <summary>
            /// A slot holding the result of one stage: its levels' scores and times.
            /// </summary>
            public static StorySaveSlot createFromHudResult(Gameplay.GameHud.StageResults hud, int difficulty, int resultId)
            {
                var slot = new StorySaveSlot { difficultyId = difficulty, stageId = resultId };
                var results = new List<LevelResult>();
                foreach (var level in hud.levelResults)
                    results.Add(new LevelResult { score = level.score, time = level.time });
                // The flat array is sized resultId + 1 with empty stages before the result, so
                // result.stageArray[result.stageId] exists when update_story_save_slot reads it;
                // for resultId 2 that is three stages, with only index 2 holding levels.
                slot.stageArray = new StageSave[resultId + 1];
                for (int i = 0; i < slot.stageArray.Length; i++)
                    slot.stageArray[i] = new StageSave();
                slot.stageArray[resultId].levelResultArray = results.ToArray();
                return slot;
            }
        }

        [Tag(18)] public int difficultyId;
        [Tag(19)] public bool show_level_status;
        [Tag(20)] public API.Versus.HitToggleSetting hitToggleSettings;
        [Tag(21)] public bool didSeeLastLevel;
        [Tag(22)] public List<string> achievementIdList = new List<string>();
        [Tag(23)] public Dictionary<string, int> arcadeBestScoreByCharacterId = new Dictionary<string, int>();
        public Dictionary<string, (int, int)> arcadeScoreByPlayerId = new Dictionary<string, (int, int)>();

        /// <summary>
        /// The save a new player starts with, for the given number of playable characters.
        /// </summary>
        public static SaveGame create_default(int playableCount, int tierCount, int stageCount)
        {
            var save = new SaveGame();
            // Four slots, one per difficulty, each with difficultyId equal to its index, which
            // update_story_save_slot uses to find the slot again.
            save.storySaveSlotArray = new StorySaveSlot[4];
            for (int d = 0; d < save.storySaveSlotArray.Length; d++)
            {
                var slot = save.storySaveSlotArray[d] = new StorySaveSlot { difficultyId = d };
                // Every tier and stage is allocated here so has_completed_campaign never meets a
                // null; the flat stageArray stays empty until update_story_save_slot grows it.
                slot.tierArray = new TierSave[tierCount];
                for (int t = 0; t < tierCount; t++)
                {
                    slot.tierArray[t] = new TierSave { stageArray = new StageSave[stageCount] };
                    for (int s = 0; s < stageCount; s++)
                        slot.tierArray[t].stageArray[s] = new StageSave();
                }
            }
            save.stageResultList = new List<StageBestResults>();
            save.trainingLessonCompletedArray = new bool[0];
            save.survivalResultArray = new SurvivalResult[0];
            save.playableInfoByPlayableId = new PlayableCharacterInfo_s[playableCount];
            for (int p = 0; p < playableCount; p++)
            {
                // Each playable gets one alt-move config per pad, and each config gets one flag
                // per AlternateMoveEnum value before count, five flags, all false.
                save.playableInfoByPlayableId[p].altMoveConfigByController = new AltMoveConfig_s[input.PadCount];
                for (int c = 0; c < input.PadCount; c++)
                    save.playableInfoByPlayableId[p].altMoveConfigByController[c].altMoveByMoveId = new bool[(int)AlternateMoveEnum.count];
            }
            return save;
        }

        public void set_achievement(string id)
        {
            // An id already in the list is skipped, so it appears once however often it is set.
            if (!achievementIdList.Contains(id))
                achievementIdList.Add(id);
        }

        /// <summary>
        /// Keeps the character's best arcade score.
        /// </summary>
        public void arcade_record_player_score(string characterId, int score)
        {
            // A character's first score is always stored; later ones only when strictly higher, so
            // with 100 kept, 100 changes nothing and 120 replaces it.
            if (!arcadeBestScoreByCharacterId.TryGetValue(characterId, out int best) || score > best)
                arcadeBestScoreByCharacterId[characterId] = score;
        }

        /// <summary>
        /// Merges a stage result into the slot of its difficulty: the furthest stage, and the best
        /// score of each level.
        /// </summary>
        public void update_story_save_slot(StorySaveSlot result, string characterId)
        {
            // difficultyId must index storySaveSlotArray, which create_default sizes to four;
            // result is read in the shape createFromHudResult builds.
            var slot = storySaveSlotArray[result.difficultyId];
            if (result.stageId > slot.stageId)
                slot.stageId = result.stageId;
            // Growing copies the old stages and fills the new tail with empty StageSave objects,
            // so the index below is never out of range or null.
            if (slot.stageArray.Length <= result.stageId)
            {
                var stageArray = new StageSave[result.stageId + 1];
                slot.stageArray.CopyTo(stageArray, 0);
                for (int i = slot.stageArray.Length; i < stageArray.Length; i++)
                    stageArray[i] = new StageSave();
                slot.stageArray = stageArray;
            }
            var stage = slot.stageArray[result.stageId];
            var newResults = result.stageArray[result.stageId].levelResultArray;
            // Array.Resize leaves the added entries null, which the loop below treats as no result
            // yet; a stored array longer than the new one keeps its extra levels.
            if (stage.levelResultArray.Length < newResults.Length)
                System.Array.Resize(ref stage.levelResultArray, newResults.Length);
            // Each level keeps the whole LevelResult, time included, of its best score, and ties
            // keep the old one: stored 50, 80 merged with 60, 70, 40 gives 60, 80, 40.
            for (int i = 0; i < newResults.Length; i++)
                if (stage.levelResultArray[i] == null || newResults[i].score > stage.levelResultArray[i].score)
                    stage.levelResultArray[i] = newResults[i];
        }
    }
}
