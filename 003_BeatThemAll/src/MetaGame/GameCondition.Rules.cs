/*
 * Implements, for each condition kind, the check and the text shown while it is locked. Checks
 * read the story save through save, the pad settings in program.config, or the set of SKUs
 * reported purchased. Save-based checks return false when there is no save. Locked texts are
 * "Locked" entries from LanguageManager, filled with the condition's own parameter.
 * PreviousStageCompleted and IsNewGame build a temporary StoryStageFinished and reuse its check.
 */
using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// What each condition checks in the save and the configuration, and the text shown while it
    /// is not met.
    /// </summary>
    public abstract partial class GameCondition
    {
        /// <summary>
        /// Wraps a fixed bool so it can be used wherever a condition is expected.
        /// </summary>
        public static Constant create_bool_constant(bool value) => new Constant(value, "Locked");

        /// <summary>
        /// Read on every access, so a save loaded after the condition was built is still seen.
        /// </summary>
        protected static SaveGame save => program.saveGame;

        /// <summary>
        /// Returns the runtime class name, for example "StoryStageFinished".
        /// </summary>
        public override string ToString() => GetType().Name;

        public sealed partial class StoryStageFinished
        {
            public override bool internal_evaluate()
            {
                // With no save or no story slots, nothing counts as finished.
                if (save?.storySaveSlotArray == null)
                    return false;
                // A stage counts as finished when any slot has moved past it: with stageId 2, a
                // slot at stage 3 makes this true. Null slots are skipped.
                foreach (var slot in save.storySaveSlotArray)
                    if (slot != null && slot.stageId > stageId)
                        return true;
                return false;
            }

            /// <summary>
            /// The text shows the stage one-based, so stageId 0 is shown as 1.
            /// </summary>
            public override string get_locked_reason() => LanguageManager.GetText("Locked", "StoryStageFinished", (stageId + 1).ToString());
        }

        public sealed partial class CampaignAllStagesFinished
        {
            /// <summary>
            /// The difficulty indexes the story slots directly, and a difficultyId at or beyond the
            /// slot count gives false before any indexing happens.
            /// </summary>
            public override bool internal_evaluate() => save?.storySaveSlotArray != null && difficultyId < save.storySaveSlotArray.Length && save.storySaveSlotArray[difficultyId].has_completed_campaign();

            public override string get_locked_reason() => LanguageManager.GetText("Locked", "CampaignAllStagesFinished", difficultyId.ToString());
        }

        public sealed partial class AllStagesAverageMinimumRank
        {
            /// <summary>
            /// The save keeps no rank per stage, so every stage of the tier must be completed.
            /// </summary>
            public override bool internal_evaluate()
            {
                if (save?.storySaveSlotArray == null)
                    return false;
                foreach (var slot in save.storySaveSlotArray)
                {
                    // Slots that are null or lack this tier are skipped rather than failing the
                    // check.
                    if (slot == null || tierId >= slot.tierArray.Length)
                        continue;
                    // Starts false when the tier has no stages, so an empty tier never counts as
                    // done.
                    bool all = slot.tierArray[tierId].stageArray.Length > 0;
                    foreach (var stage in slot.tierArray[tierId].stageArray)
                        all &= stage.playableCompleted.ContainsValue(true);
                    if (all)
                        return true;
                }
                return false;
            }

            /// <summary>
            /// minimumRank modulo 5 picks a letter: 0 gives D, 4 gives S, and 7 wraps around to B.
            /// </summary>
            public override string get_locked_reason() => LanguageManager.GetText("Locked", "AllStagesAverageMinimumRank", "DCBAS".Substring(minimumRank % 5, 1));
        }

        public sealed partial class Constant
        {
            public override bool internal_evaluate() => value;

            public override string get_locked_reason() => lockedReason;
        }

        public sealed partial class PreviousStageCompleted
        {
            /// <summary>
            /// Stage 0 is always open; stage 3 opens once some slot has moved past stage 2.
            /// </summary>
            public override bool internal_evaluate() => stageId == 0 || new StoryStageFinished { stageId = stageId - 1 }.internal_evaluate();

            public override string get_locked_reason() => LanguageManager.GetText("Locked", "PreviousStageCompleted", stageId.ToString());
        }

        public sealed partial class IsNewGame
        {
            /// <summary>
            /// No story slot got past its first stage.
            /// </summary>
            public override bool internal_evaluate() => !new StoryStageFinished { stageId = 0 }.internal_evaluate();

            public override string get_locked_reason() => LanguageManager.GetText("Locked", "IsNewGame");
        }

        public sealed partial class LegacyModeOff
        {
            public override bool internal_evaluate()
            {
                var pads = program.config?.gamePadConfigArray;
                // Met when there is no config, the controller index is out of range, or that pad's
                // legacy option is off.
                return pads == null || controller < 0 || controller >= pads.Length || !pads[controller].ctrlOptionLegacyMode;
            }

            public override string get_locked_reason() => LanguageManager.GetText("Locked", "LegacyModeOff");
        }

        public sealed partial class SurvivalReward
        {
            /// <summary>
            /// Needs a loaded save whose achievement list contains rewardId.
            /// </summary>
            public override bool internal_evaluate() => save != null && save.achievementIdList.Contains(rewardId);

            public override string get_locked_reason() => LanguageManager.GetText("Locked", "SurvivalReward", rewardId);
        }

        public sealed partial class SurvivalRequiresDLCCondition
        {
            /// <summary>
            /// The SKUs the purchase manager reported purchased or restored (its OnPurchaseComplete).
            /// </summary>
            public static readonly HashSet<string> purchasedSkuSet = new HashSet<string>();

            /// <summary>
            /// Adds the reported SKUs to the set; a SKU reported twice is still stored once.
            /// </summary>
            public static void on_purchase_complete(string[] skus) => purchasedSkuSet.UnionWith(skus);

            /// <summary>
            /// Met only once the purchase manager has reported the survival SKU bought. No setting
            /// stands in for it.
            /// </summary>
            public override bool internal_evaluate() => purchasedSkuSet.Contains(iOSPurchaseManager.SKU_MRXNIGHTMARE);

            /// <summary>
            /// Uses a fixed key with no parameter, unlike most of the conditions above.
            /// </summary>
            public override string get_locked_reason() => LanguageManager.GetText("Locked", "SurvivalRequiresDLC");
        }
    }
}
