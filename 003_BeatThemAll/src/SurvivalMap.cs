/*
 * Biome definitions for survival: each biome lists its levels, each with a level asset, decor step
 * count and destroyables, plus flags and lists of weapons and destroyables; SurvivalAllyTier lists
 * ally characters.
 */
using CommonLib;

namespace BeatThemAll
{
    namespace Gameplay
    {
        public sealed class SurvivalBiomeLevel
        {
            [Tag(1)]
            [NoAssetLoadingDependency]
            public AssetRef_s<LevelData> levelRef;
            [Tag(2)] public int decorStateStepCount = 0;
            [Tag(3, "destroyables")]
            public AssetRef_s<DestroyableObjectData>[] destroyableDataRefArray = null;
        }

        public sealed class SurvivalBiome
        {
            /// <summary>
            /// An empty array makes the campaign log and skip this biome when switching to it; the
            /// array's length also divides the rank budget.
            /// </summary>
            [Tag(1)] public SurvivalBiomeLevel[] levelArray;
            [Tag(9)] public int forceLevelIdIfBoss = -1;
            [Tag(2)] public bool onlyExclusiveEnemies = false;
            [Tag(8)] public bool onlyExclusiveWeapons = false;
            /// <summary>
            /// Only biomes with this flag set are queued when the campaign picks the next biome.
            /// </summary>
            [Tag(3)] public bool canBeBoss = false;
            [Tag(7)] public bool canSpawnDestroyables = true;
            [Tag(4)] public string biomeAudioState = "";
            [Tag(5, "weapons")]
            public AssetRef_s<PickupData>[] weaponDataRefArray = null;
            [Tag(6, "destroyables")]
            public AssetRef_s<DestroyableObjectData>[] destroyableDataRefArray = null;
        }

        public sealed class SurvivalAllyTier
        {
            [Tag(1)] public AssetRef_s<CharacterData>[] characterArray = null;
        }
    }
}
