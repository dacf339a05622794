/*
 * Two data types for survival play. SurvivalResult records one run, with every field carrying a
 * Tag attribute. SurvivalGlobalStats keeps maximum level ids, both overall and per playable id,
 * split between random runs and weekly-challenge runs.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using Microsoft.Xna.Framework.Graphics;
using CommonLib.BinarySerializationAttributes;
using CommonLib;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.EventArgs;
using CommonLib.Exceptions;
using BeatThemAll.MetaGame;
using System.Runtime.CompilerServices;

namespace BeatThemAll.MetaGame
{
    public sealed class SurvivalResult
    {
        /// <summary>
        /// The Tag numbers run from 1 to 7, one per field; a new field would take a number not
        /// already used.
        /// </summary>
        [Tag(1, null, true)]
        public int seed;

        /// <summary>
        /// As a ushort, the level id is capped at 65535, while the maxima in SurvivalGlobalStats
        /// are ints.
        /// </summary>
        [Tag(2, null, true)]
        public ushort levelIdAttained;
        
        [Tag(3, null, true)]
        public int time;

        [Tag(4, null, true)]
        public SurvivalResultKillCount_s[] killCountArray;

        [Tag(5, null, true)]
        public SurvivalResultPlayer_s[] playerArray;

        /// <summary>
        /// As a short, a week id can range from -32768 to 32767.
        /// </summary>
        [Tag(6, null, true)]
        public short challengeWeekId;

        [Tag(7, null, true)]
        public int startTime;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurvivalResult()
        {
        }
    }

    public sealed class SurvivalGlobalStats
    {
        static SurvivalGlobalStats stats;
        public int maxLevelIdAttainedRandom;
        public int maxLevelIdAttainedWeeklyChallenge;
        public Dictionary<int, int> maxLevelIdAttainedRandomByPlayableId;
        public Dictionary<int, int> maxLevelIdAttainedWeeklyChallengeByPlayableId;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void reset()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurvivalGlobalStats()
        {
        }
    }
}
