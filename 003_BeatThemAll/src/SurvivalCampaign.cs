/*
 * Builds a run from a seed and keeps the state carried between levels. Each generate_next_level
 * call derives a level from the last one in survivalLevelList, moving one level further in its
 * biome or, past the biome's end, switching to a biome from a shuffled queue; that biome's first
 * level is a boss level and recomputes the rank budget. Later levels roll alternative music and
 * take a decor step, and the template and preparation calls run before the level is appended.
 * add_pickup_in_a_destroyable_or_add_one puts one pickup into a free destroyable or appends a new
 * one.
 */
using System.Collections.Generic;
using CommonLib;
using static BeatThemAll.Gameplay.SurvivalRun;

namespace BeatThemAll
{
    namespace Gameplay
    {
        public sealed partial class SurvivalCampaign
        {
            [Tag(1)] public int seed = 0;
            [Tag(2)] public RandomGenerator randomGenerator = new(0);
            /// <summary>
            /// levelId equals the list index, since generate_next_level uses Count as the id and
            /// appends the level last.
            /// </summary>
            [Tag(3)] public List<SurvivalLevel> survivalLevelList = new();
            /// <summary>
            /// Biome ids still to visit; the front is consumed on each biome switch, and an empty
            /// queue is refilled at that point.
            /// </summary>
            [Tag(4)] public List<int> nextBiomeIdList = new();
            /// <summary>
            /// Holds the last switched biome's total rank divided by its level count, and is added
            /// into the next biome's total.
            /// </summary>
            [Tag(5)] public int totalRankReserve = 0;
            [Tag(6)] public Fix starItemAccumulator = Fix.Zero;
            [Tag(7)] public Dictionary<string, SurvivalEnemyIdList> spawnedEnemiesByCategory = new();
            [Tag(8)] public Dictionary<int, int> spawnCountByBonusId = new();
            [Tag(9)] public List<SurvivalBiomeInstance> biomeById = new();
            private readonly List<int> _tempIdList = new();

            /// <summary>
            /// Leaves every list empty, while generate_next_level indexes nextBiomeIdList[0] and
            /// biomeById.
            /// </summary>
            public SurvivalCampaign() { }
            /// <summary>
            /// A new run from the seed: one instance per biome of the survival config, and the run
            /// starts in biome 0.
            /// </summary>
            public SurvivalCampaign(int seed)
            {
                this.seed = seed;
                randomGenerator = new(seed);
                foreach (var biome in GetConfig().biomeArray)
                    biomeById.Add(new SurvivalBiomeInstance());
                nextBiomeIdList.Add(0);
            }

            /// <summary>
            /// Appends one level built from the previous one, so calls must keep survivalLevelList
            /// in generation order.
            /// </summary>
            public void generate_next_level()
            {
                int levelId = survivalLevelList.Count;
                var level = new SurvivalLevel()
                {
                    levelId = levelId
                };
                SurvivalBiomeInstance biomeInstance;
                bool isInitialBiome = false;
                // The first level takes the queued biome at level 0, is not a boss, and skips the
                // music roll and the decor queue.
                if (survivalLevelList.Count == 0)
                {
                    level.biomeId = nextBiomeIdList[0];
                    nextBiomeIdList.RemoveAt(0);
                    level.biomeLevelId = 0;
                    level.isBoss = false;
                    isInitialBiome = true;
                    biomeInstance = biomeById[level.biomeId];
                }
                else
                {
                    var lastLevel = survivalLevelList[survivalLevelList.Count - 1];
                    level.biomeId = lastLevel.biomeId;
                    biomeInstance = biomeById[level.biomeId];
                    level.biomeLevelId = lastLevel.biomeLevelId;
                    level.altMusic = lastLevel.altMusic;
                    ++level.biomeLevelId;
                    var config = GetConfig();
                    var biome = GetRunGame().GetSurvivalBiome(level.biomeId);
                    // For example, after level 2 of a three-level biome, the run switches biome.
                    if (level.biomeLevelId >= biome.levelArray.Length)
                    {
                        level.biomeLevelId = 0;
                        level.isBoss = false;
                        // biomeLevelId stays 0, so only the break ends this loop; a biome without
                        // levels is logged and another is drawn.
                        while (level.biomeLevelId == 0)
                        {
                            // Refilled with every canBeBoss biome except the one just left, so the
                            // first draw differs from it.
                            if (nextBiomeIdList.Count == 0)
                            {
                                int lastBiomeId = level.biomeId;
                                for (int i = 0; i < GetRunGame().campaign.biomeArray.Length; ++i)
                                {
                                    if ((GetRunGame().campaign.biomeArray[i].canBeBoss == false) || (i == lastBiomeId))
                                        continue;
                                    nextBiomeIdList.Add(i);
                                }
                                nextBiomeIdList.ShuffleList(GetSettings().fakeRandomForTest);
                            }
                            level.biomeId = nextBiomeIdList[0];
                            nextBiomeIdList.RemoveAt(0);
                            // Emptiness is checked with the settings override applied, while the
                            // rank split below uses the biome without it.
                            biome = GetRunGame().GetSurvivalBiomeWithSettingsOverride(level.biomeId);
                            if (biome.levelArray.Length == 0)
                            {
                                // Keeps the level path's text before the first "/", so "Forest/L1"
                                // gives "Forest"; a path without "/" makes Substring throw.
                                string biomeName = GetRunGame().campaign.biomeArray[level.biomeId].levelArray[0].levelRef.path;
                                biomeName = biomeName.Substring(0, biomeName.IndexOf("/"));
                                biomeName = biomeName.Substring(biomeName.LastIndexOf("/") + 1);
                                log(string.Format("(map name '{0}') Biome lacks levelx", biomeName));
                                level.biomeLevelId = 0;
                                continue;
                            }
                            biome = GetRunGame().GetSurvivalBiome(level.biomeId);
                            biomeInstance = biomeById[level.biomeId];
                            // Increments add up: a base of 10 with entries (0, +2) and (5, +3)
                            // gives 15 at level 6.
                            int rankPerLevel = config.totalEnemyRankPerLevel;
                            for (int i = 0; i < config.totalEnemyRankPerLevelIncPerLevelArray.Length; ++i)
                            {
                                var it = config.totalEnemyRankPerLevelIncPerLevelArray[i];
                                if (it.startLevelId <= levelId)
                                    rankPerLevel += it.incPerLevel;
                            }
                            // Spreads reserve plus this biome's budget over its levels. Example:
                            // reserve 3, rankPerLevel 10, 4 levels gives 43, so leftoverRank 3 and new
                            // reserve 10.
                            var totalRank = totalRankReserve + (rankPerLevel * biome.levelArray.Length);
                            totalRankReserve = 0;
                            level.leftoverRank = totalRank % biome.levelArray.Length;
                            totalRankReserve = totalRank / biome.levelArray.Length;
                            // The first level of each later biome is its boss level.
                            level.isBoss = true;
                            break;
                        }
                    }
                    level.isAtLeastSecondLevelOfBiome = level.biomeLevelId > 0;
                    // Re-rolled for each level: entries are read until one starts after this
                    // level, each rolls once, and any success turns the music on.
                    level.altMusic = false;
                    for (int i = 0; i < config.altMusicProbabilityArray.Length; ++i)
                    {
                        if (config.altMusicProbabilityArray[i].startLevelId > level.levelId)
                            break;
                        if (GetRunGame().randomGenerator.Range(0, 100) < config.altMusicProbabilityArray[i].altMusicProbability)
                            level.altMusic = true;
                    }
                }
                int x2 = biomeInstance.nextBackgroundList.Count;
                if (isInitialBiome == false)
                {
                    if (x2 == 0)
                    {
                        // An empty queue gets step 1 or 2 from the low bit of game_time(), always
                        // 1 in test mode, plus two queued copies for the biome's next two levels.
                        x2 = GetSettings().fakeRandomForTest ? 0 : (int)((uint)game_time() & 1);
                        level.decorStateStep = (x2 == 1) ? 2 : 1;
                        biomeInstance.nextBackgroundList.Add(new()
                        {
                            levelId = level.levelId,
                            decorStep = level.decorStateStep
                        });
                        biomeInstance.nextBackgroundList.Add(new()
                        {
                            levelId = level.levelId,
                            decorStep = level.decorStateStep
                        });
                    }
                    else
                    {
                        // Otherwise the front entry's step is used and removed.
                        level.decorStateStep = biomeInstance.nextBackgroundList[0].decorStep;
                        biomeInstance.nextBackgroundList.RemoveAt(0);
                    }
                }
                {
                    // Both arguments are passed by ref, so the lookup may change level before the
                    // preparation calls receive it.
                    var templateLevel = GetSurvivalCampaignTemplateLevel(ref level, ref isInitialBiome);
                    recursive_destroyables_and_pickups_preparation(templateLevel, level);
                    recursive_enemies_preparation(templateLevel, level);
                }
                survivalLevelList.Add(level);
            }
            /// <summary>
            /// Places at most one pickup. The first free destroyable (no pickup, not dead), taken
            /// from the list or from a copy of the wave's range, gets a weapon on a successful
            /// roll, keeps a weapon it already has, or gets a healing item while the level's count
            /// allows. If none accepts, a destroyable carrying the incoming pickupRef is appended.
            /// pickupRef then returns as a newly drawn biome weapon.
            /// </summary>
            private void add_pickup_in_a_destroyable_or_add_one(List<SurvivalDestroyableInstance> destroyableList,
                                                                SurvivalLevel level,
                                                                RandomGenerator randomGenerator,
                                                                SurvivalBiome biome,
                                                                ref AssetRef_s<PickupData> pickupRef,
                                                                SurvivalWaveInstance waveInstance = null)
            {
                // Working on a copy means the append below leaves the scanned set unchanged.
                var destroyablesToIterate = new List<SurvivalDestroyableInstance>();
                if (waveInstance != null)
                {
                    for (int j = waveInstance.destroyablesStartIndex; j < waveInstance.destroyablesEndIndex; ++j)
                        destroyablesToIterate.Add(destroyableList[j]);
                }
                else
                {
                    destroyablesToIterate = destroyableList;
                }
                bool pickupPlaced = false;
                int count = destroyablesToIterate.Count;
                int healingItemCount = 0;
                int loop = -1;
                while (count > 0)
                {
                    ++loop;
                    --count;
                    if (loop >= destroyablesToIterate.Count)
                        loop = 0;
                    if ((destroyablesToIterate[loop].pickupDataRef.IsNotNull) ||
                        (destroyablesToIterate[loop].isDead))
                    {
                        continue;
                    }
                    var destroyable = destroyablesToIterate[loop];
                    var config = GetConfig();
                    var survivalDestroyable = config.destroyableArray[destroyable.indexInArrayPlusOne - 1];
                    // One roll of the passed generator per free destroyable decides the weapon
                    // branch.
                    if (randomGenerator.Range(0, 100) < GetConfig().biomeWeaponPercentage)
                    {
                        // A non-boss level at biome level 0 gets every wave's mask and its first
                        // wave's count-enemies thresholds set to 0; this needs at least one wave.
                        if ((level.isBoss == false) &&
                            (level.biomeLevelId     == 0))
                        {
                            for (int i = 0; i < level.waveList.Count; ++i)
                            {
                                level.waveList[i].allowInteractWithPlayerIndexMask = 0;
                            }
                            for (int i = 0; i < level.waveList[0].eventList.Count; ++i)
                            {
                                if (!(level.waveList[0].eventList[i] is SEvInstCountEnemies countEnemies))
                                    continue;
                                countEnemies.lesserOrEqualTo = 0;
                            }
                        }
                        pickupRef = biome.weaponDataRefArray[randomGenerator.Range(0, biome.weaponDataRefArray.Length)];
                        destroyable.pickupDataRef = pickupRef;
                    }
                    else
                    {
                        var data = Cast<PickupData>(destroyable.pickupDataRef.data);
                        if ((data != null) && (data.weapon != null))
                        {
                            pickupRef = destroyable.pickupDataRef;
                        }
                        else
                        {
                            // Uses the last entry that starts at or before the level; for example,
                            // entries (0, 2) and (10, 1) give 1 at level 12.
                            if (healingItemCount == 0)
                            {
                                for (int i = 0; i < config.healingItemCountArray.Length; ++i)
                                {
                                    if (config.healingItemCountArray[i].startLevelId <= level.levelId)
                                        healingItemCount = config.healingItemCountArray[i].healingItemCount;
                                }
                            }
                            if (healingItemCount <= 0)
                                continue;
                            --healingItemCount;
                            pickupRef = config.healingItemRef;
                            // Each override rolls once, in order, and passes when the roll is at
                            // or below its probability; the last passing override wins.
                            for (int i = 0; i < config.healingPickupOverrideArray.Length; ++i)
                            {
                                var it = config.healingPickupOverrideArray[i];
                                if (it.probability < randomGenerator.Range(0, 100))
                                    continue;
                                pickupRef = it.pickup;
                            }
                        }
                    }
                    destroyable.pickupDataRef = pickupRef;
                    pickupPlaced = true;
                    break;
                }
                // No destroyable accepted, so the appended one keeps the caller's pickupRef and
                // its list position as indexOnLevel.
                if (pickupPlaced == false)
                {
                    var newDestroyable = new SurvivalDestroyableInstance()
                    {
                        tickSpawned = 0,
                        indexOnLevel = destroyableList.Count,
                        pickupDataRef = pickupRef
                    };
                    destroyableList.Add(newDestroyable);
                    if (waveInstance != null)
                    {
                        // For example, a wave range [3, 5) with 7 entries becomes [3, 8) after the
                        // append at index 7.
                        waveInstance.destroyablesEndIndex = Mathf.Max(new Fix(waveInstance.destroyablesEndIndex), new Fix(destroyableList.Count)).ToInt;
                        newDestroyable.tickSpawned = waveInstance.spawnTick;
                    }
                    else
                    {
                        newDestroyable.tickSpawned = 2;
                    }
                }
                // Drawn on every path; an empty biome weapon list makes the index throw.
                pickupRef = biome.weaponDataRefArray[randomGenerator.Range(0, biome.weaponDataRefArray.Length)];
            }
        }
    }
}
