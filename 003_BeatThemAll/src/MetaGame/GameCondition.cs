/*
 * Declares the condition types that gate menu content; for example, a MenuEntry is locked while
 * its unlockCondition does not hold. GameCondition has two abstract members: internal_evaluate
 * answers whether the condition holds, and get_locked_reason gives the text for when it does not.
 * The nine nested subclasses carry class Tag numbers 1 to 9. Each declares only its parameters and
 * constructors here, always including a public parameterless constructor beside any convenience
 * one.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll.MetaGame
{
    public abstract partial class GameCondition
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract bool internal_evaluate();
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract string get_locked_reason();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected GameCondition() { }

        [Tag(1)]
        public sealed partial class StoryStageFinished : GameCondition
        {
            [Tag(1)]
            public int stageId;
            
            /// <summary>
            /// Static, so one dictionary is shared by every StoryStageFinished instance.
            /// </summary>
            static Dictionary<int, string> idByStageId;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public StoryStageFinished() { }
        }


        [Tag(2)]
        public sealed partial class CampaignAllStagesFinished : GameCondition
        {
            [Tag(1), Tooltip("EASY NORMAL HARD HARDEST MANIA MANIA+ etc")]
            public int difficultyId;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CampaignAllStagesFinished() { }
        }

        [Tag(3)]
        public sealed partial class AllStagesAverageMinimumRank : GameCondition
        {
            [Tag(1)]
            public int tierId;
            
            /// <summary>
            /// Tag 2 is skipped in this class: tierId is 1 and minimumRank is 3.
            /// </summary>
            [Tag(3), Tooltip("D C B A S")]
            public int minimumRank;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public AllStagesAverageMinimumRank() { }
        }

        [Tag(4)]
        public sealed partial class Constant : GameCondition
        {
            [Tag(1)]
            public bool value;

            [Tag(2)]
            public string lockedReason;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Constant() { }

            /// <summary>
            /// Sets both fields directly. The parameterless form leaves value false and
            /// lockedReason null.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Constant(bool value, string lockedReason) { this.value = value; this.lockedReason = lockedReason; }
        }

        [Tag(5)]
        public sealed partial class PreviousStageCompleted : GameCondition
        {
            [Tag(1)]
            public int stageId;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PreviousStageCompleted() { }

            /// <summary>
            /// Sets only stageId; a PreviousStageCompleted built with the parameterless constructor
            /// keeps stageId at 0.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public PreviousStageCompleted(int stageId) { this.stageId = stageId; }
        }

        [Tag(6)]
        public sealed partial class IsNewGame : GameCondition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public IsNewGame() { }
        }

        [Tag(7)]
        public sealed partial class LegacyModeOff : GameCondition
        {
            [Tag(1)]
            public int controller;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LegacyModeOff() { }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LegacyModeOff(int controller) { this.controller = controller; }
        }

        [Tag(8)]
        public sealed partial class SurvivalReward : GameCondition
        {
            [Tag(1)]
            public string rewardId;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public SurvivalReward() { }
        }

        [Tag(9)]
        public sealed partial class SurvivalRequiresDLCCondition : GameCondition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public SurvivalRequiresDLCCondition() { }
        }
    }
}
