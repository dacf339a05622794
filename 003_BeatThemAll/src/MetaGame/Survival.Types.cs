using CommonLib;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// How many enemies of one kind a survival run killed.
    /// </summary>
    public struct SurvivalResultKillCount_s
    {
        [Tag(1)] public string enemyPath;
        [Tag(2)] public int count;
    }

    /// <summary>
    /// One player of a survival run.
    /// </summary>
    public struct SurvivalResultPlayer_s
    {
        [Tag(1)] public int playableId;
        [Tag(2)] public int score;
    }

    internal sealed partial class SurvivalScreen
    {
        /// <summary>
        /// The last survival result the save holds, or null.
        /// </summary>
        public SurvivalResult GetResult()
        {
            var results = program.saveGame?.survivalResultArray;
            return results == null || results.Length == 0 ? null : results[results.Length - 1];
        }
    }
}
