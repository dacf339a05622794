/*
 * Holds a stage's challenge stars as plain lists: each star has an availability flag and a list of
 * objective progress entries, each carrying a challenge id. Lookups by star id go through
 * getStarInfo, which returns an option-like struct instead of throwing.
 */
using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The challenge stars of the stage being played, each earned by its objectives.
    /// </summary>
    public sealed class StruggleProgressionManager
    {
        public List<StarInfo> starList = new List<StarInfo>();

        /// <summary>
        /// Out-of-range ids, negatives included, give default, so isSome is false and get is null;
        /// with 3 stars, id 3 returns no star.
        /// </summary>
        public StarInfoOpt getStarInfo(int starId) => starId >= 0 && starId < starList.Count ? new StarInfoOpt { isSome = true, get = starList[starId] } : default;
    }

    public struct StarInfoOpt
    {
        public bool isSome;
        public StarInfo get;
    }

    public sealed class StarInfo
    {
        public bool isStarAvailable = true;
        public ObjectiveProgressList objectiveProgressList = new ObjectiveProgressList();
    }

    public sealed class ObjectiveProgressList
    {
        public List<ObjectiveProgress> list = new List<ObjectiveProgress>();

        public int count => list.Count;

        public ObjectiveProgress getObjectiveProgress(int index) => list[index];
    }

    public sealed class ObjectiveProgress
    {
        public ObjectiveData objectiveData = new ObjectiveData();

        public sealed class ObjectiveData
        {
            public int challengeId;
        }
    }
}
