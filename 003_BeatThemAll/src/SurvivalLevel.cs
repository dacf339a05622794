/*
 * One generated survival level: its run index, biome and position in that biome, waves, boss flag,
 * rank leftover, decor step and music choice, plus lookups for its level asset and its layer.
 */
using CommonLib;
using static BeatThemAll.Gameplay.SurvivalRun;

namespace BeatThemAll
{
    namespace Gameplay
    {
        public sealed class SurvivalLevel
        {
            [Tag(9)] public int levelId = 0;
            [Tag(1)] public System.Collections.Generic.List<SurvivalWaveInstance> waveList = new();
            [Tag(2)] public int biomeId = 0;
            [Tag(3)] public int biomeLevelId = 0;
            [Tag(8)] public int decorStateStep = 0;
            [Tag(4)] public bool isBoss = false;
            [Tag(5)] public int leftoverRank = 0;
            [Tag(6)] public bool isAtLeastSecondLevelOfBiome = false;
            [Tag(7)] public int activeGroupId = 0;
            [Tag(10)] public int bonusRandom = 0;
            [Tag(11)] public bool altMusic = false;

            public AssetRef_s<LevelData> LevelRef => GetRunGame().GetSurvivalBiome(biomeId).levelArray[biomeLevelId].levelRef;
            /// <summary>
            /// With levelsByLayer 5, level 12 is in layer 2 at position 2; a levelsByLayer of 0
            /// throws.
            /// </summary>
            public int LayerId => levelId / GetConfig().levelsByLayer;
            public int LevelInLayer => levelId % GetConfig().levelsByLayer;
            public bool IsFirstLevelInLayer => LevelInLayer == 0;
        }
    }
}
