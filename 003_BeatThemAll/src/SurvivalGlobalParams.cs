/*
 * Survival configuration types, rooted at SurvivalConfigData, an editable asset holding waves,
 * enemy categories, biomes, bonuses, difficulty tiers, pickup and rank tables, and timing values.
 * Several small entry types pair a startLevelId with a value; the campaign reads the healing,
 * alt-music and rank tables against the level it is generating, each table with its own rule for
 * which entries apply. The weighted entries expose their weight through IProbability.
 * on_root_asset_modified rebuilds a private map from each enemy's character path to its category
 * and enemy indices.
 */
using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll
{
    namespace Gameplay
    {
        public sealed class SurvivalBonus : INamed
        {
            [Tag(7)]
            [Tooltip("Name of the animation in SprBonus2")]
            public string iconAnim = "";
            [Tag(2)] public SurvivalBuffEnum buff;
            [Tag(5)] public MoveTypeEnum buffOnMove = MoveTypeEnum.COUNT;
            [Tag(4, "buff amount")] public Fix buffAmount;
            [Tag(13, "subsequent buff amounts")] public Fix[] subsequentBuffAmountArray;
            [Tag(14, "buff amount 2 (do not scale)")] public Fix buffAmount2;
            [Tag(15, "buff amount 3 (do not scale)")] public Fix buffAmount3;
            [Tag(21)] public ComparisonEnum lifeComparison = ComparisonEnum.Less;
            [Tag(22)] public int lifeComparisonReferencePercentage = 0;
            [Tag(3)] public AssetRef_s<PickupData> pickupToSpawn;
            [Tag(20)] public int pickupCount = 0;
            [Tag(6)] public int continueCount = 0;
            [Tag(19)] public bool resuscitatePlayers = false;
            [Tag(16)] public bool weaponRelated = false;
            [Tag(17)] public int maxOccurrences = 0;
            [Tag(24)] public bool randomNoSpecial = false;
            [Tag(25)] public int idForRandomNoSpecial = 0;
            [Tag(26)] public bool randomNoWeapon = false;
            [Tag(27)] public int idForRandomNoWeapon = 0;
            [Tag(30)] public bool consideredNoWeaponIfCanInteract = false;
            [Tag(8)]
            public string title;
            [Tag(23)]
            public string titleNoSpecial;
            [Tag(28)]
            public string titleNoWeapon;
            [Tag(9)]
            [Tooltip("Replacements in localized string:\n{0}: amount\n{1}: amount2\n{2}: amount3\n{3}: previous amount\n{4}: lifeComparisonReferencePercentage\n{5}: 'does/does not remove other elemental effects'")]
            public string description;
            [Tag(10)]
            public string descriptionHasOne;
            [Tag(11)]
            public string descriptionNoSpecial;
            [Tag(12)]
            public string descriptionNoSpecialHasOne;
            [Tag(29)]
            public string descriptionNoWeapon;
            [Tag(18)]
            [WwiseEvent]
            public string pickupSoundEvent;

            /// <summary>
            /// True only for the ApplyElementalEffect buff; every other buff value gives false.
            /// </summary>
            public bool IsBuffElemental => buff == SurvivalBuffEnum.ApplyElementalEffect;
            /// <summary>
            /// The title has no default, so Name can be null.
            /// </summary>
            public string Name => title;
        }

        /// <summary>
        /// Pairs a starting level with difficulty settings; settings defaults to null.
        /// </summary>
        public sealed class SurvivalDifficulty
        {
            [Tag(1)] public int startLevelId = 0;
            [Tag(2)] public DifficultySettings settings = null;
        }

        /// <summary>
        /// Weighted entry whose Probability just exposes the probability field; all three
        /// IProbability types here work this way.
        /// </summary>
        public sealed class SurvivalDestroyable : IProbability
        {
            [Tag(1)] public AssetRef_s<DestroyableObjectData> dataRef;
            [Tag(2)] public int probability = 0;

            public int Probability => probability;
        }

        public sealed class SurvivalItemCount : IProbability
        {
            [Tag(1)] public int count = 0;
            [Tag(2)] public int probability = 0;

            public int Probability => probability;
        }

        public sealed class SurvivalReward
        {
            [Tag(1)] public int levelToClearCount = 0;
            [Tag(2)] public string text;
            [Tag(3)] public AssetRef_s<PickupData>[] pickupArray = null;
            [Tag(4)] public string rewardId;
            [Tag(5)] public string achievementId;
            [Tag(6)]
            [Tooltip("For weapon and artwork packs.")]
            public AssetRef_s<SpriteData> sprite;
        }

        /// <summary>
        /// The campaign takes the last entry whose startLevelId is at or below the level, so later
        /// eligible entries override earlier ones.
        /// </summary>
        public sealed class SurvivalHealingItemCount
        {
            [Tag(1)] public int startLevelId = 0;
            [Tag(2)] public int healingItemCount = 0;
        }

        /// <summary>
        /// Read through healingPickupOverrideArray; the pickup replaces the healing item when this
        /// entry's roll passes.
        /// </summary>
        public sealed class SurvivalPickupOverride : IProbability
        {
            [Tag(1)] public AssetRef_s<PickupData> pickup;
            [Tag(2)] public int probability = 0;

            public int Probability => probability;
        }

        /// <summary>
        /// Scanning stops at the first entry that starts after the level, so entries need ascending
        /// startLevelId for later ones to be reached.
        /// </summary>
        public sealed class SurvivalAltMusicProbability
        {
            [Tag(1)] public int startLevelId = 0;
            [Tag(2)] public int altMusicProbability = 0;
        }

        /// <summary>
        /// Unlike the healing table, every eligible increment is summed, so rank per level keeps
        /// growing as more entries start.
        /// </summary>
        public sealed class SurvivalTotalEnemyRankPerLevelIncPerLevel
        {
            [Tag(1)] public int startLevelId = 0;
            [Tag(2)] public int incPerLevel = 0;
        }

        /// <summary>
        /// The campaign reads its biome, destroyable, healing, rank, weapon-chance and alt-music
        /// fields through GetConfig().
        /// </summary>
        [EditableAsset("Survival Configuration")]
        [ProtoRoot(false)]
        public sealed class SurvivalConfigData : IRootAssetEvents
        {
            [Tag(1)] public SurvivalWaveData[] waveArray = null;
            [Tag(2)] public SurvivalEnemyCategoryData[] enemyCategoryArray = null;
            /// <summary>
            /// Its length fixes how many biome instances a seeded campaign creates, so one biome id
            /// indexes both.
            /// </summary>
            [Tag(3)] public SurvivalBiome[] biomeArray = null;
            [Tag(5)] public SurvivalBonus[] bonusArray = null;
            [Tag(6)] public SurvivalDifficulty[] difficultyArray = null;
            [Tag(7)] public Fix toxicDamagePerFrame = Fix.Zero;
            [Tag(8)] public Fix toxicSlowdownAmount = Fix.Zero;
            [Tag(9)] public FixVec2 electricRadius = FixVec2.One;
            [Tag(10)]
            [CanBeNull]
            public CharacterData.Hit electricHit = null;
            [Tag(50)] public AssetRef_s<DamageAreaData>[] electricDamageArea;
            [Tag(11)] public AssetRef_s<DamageAreaData>[] fireDamageAreaData = null;
            [Tag(49)] public int fireBuffDuration = 0;
            [Tag(12)] public AssetRef_s<ActivableData> bonus;
            [Tag(13)] public AssetRef_s<ActivableData> portal;
            [Tag(57)] public AssetRef_s<ActivableData> bossPortal;
            [Tag(14)] public int progressionIncreaseStep = 0;
            /// <summary>
            /// The campaign indexes this array with a destroyable's indexInArrayPlusOne minus one.
            /// </summary>
            [Tag(15)] public SurvivalDestroyable[] destroyableArray = null;
            [Tag(39)] public SurvivalItemCount[] destroyableCountArray = null;
            [Tag(43)] public AssetRef_s<PickupData> healingItemRef;
            [Tag(42)] public SurvivalHealingItemCount[] healingItemCountArray = null;
            [Tag(48)] public SurvivalPickupOverride[] healingPickupOverrideArray = null;
            [Tag(45)] public AssetRef_s<PickupData> starPickupRef;
            [Tag(44)] public Fix starPickupPerLevel = Fix.Zero;
            /// <summary>
            /// A new biome's total rank is this base plus the active increments, times the biome's
            /// level count, plus the carried reserve.
            /// </summary>
            [Tag(19)] public int totalEnemyRankPerLevel = 0;
            [Tag(20)] public SurvivalTotalEnemyRankPerLevelIncPerLevel[] totalEnemyRankPerLevelIncPerLevelArray = null;
            [Tag(23)] public int totalEnemyRankForFirstLevel = 0;
            [Tag(22)] public int maxWavesPerLevel = 0;
            [Tag(24)] public int maxBonusCount = 0;
            [Tag(47)] public int bossBonusCount = 0;
            [Tag(25)] public SurvivalReward[] survivalRewardArray = null;
            [Tag(26)] public int bossLevelPercentage = 0;
            [Tag(27, "weapons")]
            public AssetRef_s<PickupData>[] weaponDataRefArray = null;
            /// <summary>
            /// Percent chance, checked once per free destroyable against Range(0, 100), that the
            /// destroyable receives a weapon from its biome's list.
            /// </summary>
            [Tag(28)] public int biomeWeaponPercentage = 0;
            [Tag(41)] public SurvivalItemCount[] weaponCountByLevelArray = null;
            /// <summary>
            /// Divisor for a level's layer and its position in the layer; a value of 0 makes those
            /// properties throw DivideByZeroException.
            /// </summary>
            [Tag(29)] public int levelsByLayer = 0;
            [Tag(30)] public int levelsBeforeLayers = 0;
            [Tag(46)] public int scoreForExtraStar = 0;
            [Tag(56)] public int scoreForExtraStarInc = 0;
            [Tag(51)] public AssetRef_s<ProjectileData> starRocketBonus;
            [Tag(52)] public int starRocketBonusDelay = 0;
            [Tag(53)] public SurvivalAllyTier[] allyTierArray = null;
            [Tag(54)] public Fix jumpVerticalSpeedMalusMultiplier = Fix.Zero;
            [Tag(55)] public SurvivalAltMusicProbability[] altMusicProbabilityArray = null;
            [Tag(31)] public int waitDurationBeforeFirstEnemy = 0;
            [Tag(32)] public int waitDurationBeforeFirstEnemyBoss = 0;
            [Tag(33)] public int waitDurationBeforeFirstEnemyFirstLevelInLayer = 0;
            [Tag(34)] public int waitDurationBetweenWaves = 0;
            [Tag(35)] public int waveEndSlowdownDuration = 0;
            [Tag(36)] public int waitDurationBeforeSpawnBonuses = 0;
            [Tag(37)] public int waitDurationBeforeSpawnPortal = 0;
            [Tag(38)] public int waitDurationAfterPortal = 0;
            [Tag(58)] public int waitDurationBeforeMusicOnStateAfterSurvivalDecor = 0;
            [Tag(59)] public int waitDurationBeforeMusicOnStateAfterSurvivalDecorBoss = 0;
            /// <summary>
            /// Null until on_root_asset_modified first runs; after that it maps each enemy's
            /// character path to its category and enemy indices.
            /// </summary>
            private Dictionary<string, SurvivalEnemyId_s> _enemyIdByPath;

            /// <summary>
            /// Rebuilds the map from scratch each time. It needs enemyCategoryArray and each
            /// category's enemyArray to be non-null, and Dictionary.Add throws if two entries share
            /// a character path, even across categories.
            /// </summary>
            public void on_root_asset_modified(string _)
            {
                _enemyIdByPath = new System.Collections.Generic.Dictionary<string, SurvivalEnemyId_s>();
                for (int i = 0; i < enemyCategoryArray.Length; ++i)
                {
                    var category = enemyCategoryArray[i];
                    var enemyArray = category.enemyArray;
                    for (int j = 0; j < enemyCategoryArray[i].enemyArray.Length; ++j)
                    {
                        var enemy = enemyArray[j];
                        // The indices pass through byte and ushort, so in an unchecked context a
                        // category index of 256 or more wraps.
                        var id = new SurvivalEnemyId_s((byte)i, (ushort)j);
                        _enemyIdByPath.Add(enemy.characterDataRef.path, id);
                    }
                }
            }
        }
    }
}
