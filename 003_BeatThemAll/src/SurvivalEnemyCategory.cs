/*
 * Enemy tables for survival mode: a named category holds enemy entries, each pointing at character
 * data, and SurvivalEnemyId_s addresses an entry by category index and enemy index.
 */
using CommonLib;

namespace BeatThemAll
{
    namespace Gameplay
    {
        public sealed class SurvivalEnemyCategoryData : INamed
        {
            [Tag(1)] public string name = "";
            [Tag(2)] public SurvivalEnemy[] enemyArray;
            [Tag(3)] public bool trackAndRotateSpawns = false;

            public string Name => name;
        }

        public sealed class SurvivalEnemy : INamed
        {
            [Tag(1, "character")]
            [NoAssetLoadingDependency]
            public AssetRef_s<CharacterData> characterDataRef;
            [Tag(2)] public AssetRef_s<PickupData> weapon;
            [Tag(3)] public int exclusiveToBiomeId = -1;
            [Tag(4)] public int rankBias = 0;
            [Tag(5)] public int minLevel = 0;
            [Tag(6)] public int maxLevel = 0;

            public string Name => characterDataRef.path;
            /// <summary>
            /// Reads the loaded character data, so characterDataRef must be resolved first.
            /// </summary>
            public int Rank => characterDataRef.data.rank;
        }

        public struct SurvivalEnemyId_s : System.IEquatable<SurvivalEnemyId_s>
        {
            [Tag(1)] public byte categoryId;
            [Tag(2)] public ushort enemyId;
            public static SurvivalEnemyId_s Invalid = new SurvivalEnemyId_s(128, 1024);

            /// <summary>
            /// These are narrowing casts: in an unchecked context a category of 300 is stored as
            /// 44, and an enemy index above 65535 wraps the same way.
            /// </summary>
            public SurvivalEnemyId_s(int categoryId, int enemyId)
            {
                this.categoryId = (byte)categoryId;
                this.enemyId = (ushort)enemyId;
            }

            public bool Equals(SurvivalEnemyId_s other)
            {
                return (categoryId == other.categoryId) && (enemyId == other.enemyId);
            }
        }
    }
}
