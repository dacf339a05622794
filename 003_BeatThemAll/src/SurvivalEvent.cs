// ============================================================
// Survival event data
// ============================================================
using CommonLib;

namespace BeatThemAll
{
    namespace Gameplay
    {
        /// <summary>
        /// A wave definition: its events in array order, with eventArray null by default, plus boss
        /// and level fields.
        /// </summary>
        public sealed class SurvivalWaveData : INamed
        {
            [Tag(1)] public string name = "";
            [Tag(2)] public SurvivalEventData[] eventArray = null;
            [Tag(3)] public bool isBoss = false;
            [Tag(4)] public int minLevel = 0;
            [Tag(5)] public int maxLevel = 0;

            public string Name => name;
        }

        /// <summary>
        /// Empty base type: each event kind below derives from it and carries its own numbered Tag
        /// on the class, from 1 for spawn enemy to 5 for focus on enemies.
        /// </summary>
        public class SurvivalEventData { }

        [Tag(1, "spawn enemy")]
        public sealed class SEvDataSpawnEnemy : SurvivalEventData, INamed
        {
            [Tag(1)] public string categoryName = "";
            [Tag(2)] public int count = 0;
            [Tag(3, "group id")]
            [Tooltip("When there is the same group id in the same wave, it will be the same enemy.")]
            public int groupId = 0;
            [Tag(4)] public int timeBeforeNext = 0;

            /// <summary>
            /// Group 0 shows the category alone; otherwise the group is appended, so "archers" with
            /// group 3 gives "archers, G:3".
            /// </summary>
            public string Name => categoryName + ((groupId == 0) ? ("") : (", G:" + groupId));
        }

        [Tag(2, "count enemies")]
        public sealed class SEvDataCountEnemies : SurvivalEventData, INamed
        {
            [Tag(1)] public int lesserOrEqualTo = 0;

            /// <summary>
            /// Shows the threshold as decimal text, for example "2".
            /// </summary>
            public string Name => "" + lesserOrEqualTo;
        }

        [Tag(3, "check enemy life")]
        public sealed class SEvDataCheckEnemyLife : SurvivalEventData, INamed
        {
            [Drag(0.05f)]
            [Tag(1, "lesser to factor")]
            [Tooltip("0.5 : half the max life")]
            public Fix referenceFactor = Fix.Zero;
            [Tag(2, "category filter")] public string categoryFilter = "";
            [Tag(3, "group id filter")] public int groupIdFilter = 0;
            [Tag(4)]
            [Tooltip("By default, everyone meeting the filter must be below the factor.\nCheck this if you need the event to pass as soon as one character is under.")]
            public bool oneIsEnough = false;

            /// <summary>
            /// Shows the factor through Fix's string conversion.
            /// </summary>
            public string Name => "" + referenceFactor;
        }

        [Tag(4, "play feedback")]
        public sealed class SEvDataPlayFeedback : SurvivalEventData, INamed
        {
            [Tag(1)] public AssetRef_s<FeedbackData> feedbackDataRef;
            [Tag(2)] public int timeBeforeNext = 0;

            /// <summary>
            /// Named by the feedback asset's path.
            /// </summary>
            public string Name => feedbackDataRef.path;
        }

        [Tag(5, "focus on enemies")]
        public sealed class SEvDataFocusOnEnemies : SurvivalEventData, INamed
        {
            [Tag(1)] public bool active = false;
            [Tag(2)] public int timeBeforeNext = 0;

            /// <summary>
            /// Shows "True" or "False", from bool's string form.
            /// </summary>
            public string Name => "" + active;
        }
    }
}
