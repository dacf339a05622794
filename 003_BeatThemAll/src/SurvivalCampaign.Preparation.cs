/*
 * Builds a new survival level's content from the run's configuration.
 * GetSurvivalCampaignTemplateLevel chooses the biome level to build on and can rewrite the level's
 * biomeLevelId. recursive_destroyables_and_pickups_preparation adds one wave at the current end of
 * level.waveList, so it is the first wave only if it runs before recursive_enemies_preparation,
 * which appends enemy waves until a rank budget is spent. pick_enemy keeps per-category spawn
 * records in spawnedEnemiesByCategory across calls and uses _tempIdList as scratch. Every step
 * draws from the run's one random generator, so changing the order or number of draws changes all
 * later results for the same seed.
 */
using System.Collections.Generic;
using CommonLib;
using static BeatThemAll.Gameplay.SurvivalRun;

namespace BeatThemAll
{
    namespace Gameplay
    {
        /// <summary>
        /// The steps generate_next_level runs on a new level: its template, its destroyables and
        /// pickups, then its enemy waves.
        /// </summary>
        partial class SurvivalCampaign
        {
            /// <summary>
            /// The biome level the new level is built on. A boss level of a biome with
            /// forceLevelIdIfBoss uses that level.
            /// </summary>
            private SurvivalBiomeLevel GetSurvivalCampaignTemplateLevel(ref SurvivalLevel level, ref bool isInitialBiome)
            {
                var biome = GetRunGame().GetSurvivalBiome(level.biomeId);
                // The level is passed by ref, so this override is written back to the caller's
                // level as well.
                if (level.isBoss && biome.forceLevelIdIfBoss >= 0)
                    level.biomeLevelId = biome.forceLevelIdIfBoss;
                // biomeLevelId must be a valid index into levelArray, or the indexing throws.
                return biome.levelArray[level.biomeLevelId];
            }

            /// <summary>
            /// Index drawn with weights Probability, -1 when all weights are 0.
            /// </summary>
            private static int random_index<T>(T[] array, RandomGenerator randomGenerator) where T : IProbability
            {
                int total = 0;
                // A null array counts as empty, so it returns -1 before the loop below indexes it.
                foreach (var it in array ?? System.Array.Empty<T>())
                    total += it.Probability;
                if (total <= 0)
                    return -1;
                int roll = randomGenerator.Range(0, total);
                for (int i = 0; i < array.Length; ++i)
                {
                    // Example with weights 2, 0, 3 and a roll of 3: 3-2=1, 1-0=1, 1-3=-2, so index
                    // 2. A zero weight never flips the sign, so that entry is never chosen.
                    roll -= array[i].Probability;
                    if (roll < 0)
                        return i;
                }
                // Reached only when the roll is not below the total.
                return -1;
            }

            /// <summary>
            /// The first wave spawns the level's destroyables: a count drawn from
            /// destroyableCountArray, each of a type drawn from destroyableArray (when the biome
            /// allows destroyables). Then as many pickups as drawn from weaponCountByLevelArray go in
            /// them, each a biome weapon or a healing item.
            /// </summary>
            private void recursive_destroyables_and_pickups_preparation(SurvivalBiomeLevel templateLevel, SurvivalLevel level)
            {
                var config = GetConfig();
                var randomGenerator = GetRunGame().randomGenerator;
                var biome = GetRunGame().GetSurvivalBiome(level.biomeId);
                var spawnDestroyables = new SEvInstSpawnDestroyables { destroyableList = new List<SurvivalDestroyableInstance>() };
                // waveId is the index the wave gets in waveList once added.
                var wave = new SurvivalWaveInstance
                {
                    waveId = level.waveList.Count,
                    eventList = new List<SurvivalEventInstance> { spawnDestroyables },
                    dynamicEventList = new List<SurvivalDynamicEvent_s>()
                };
                // The wave is added before its list is filled; it holds the same list object, so
                // the destroyables added below still appear in it.
                level.waveList.Add(wave);
                var destroyableList = spawnDestroyables.destroyableList;
                if (biome.canSpawnDestroyables)
                {
                    int countId = random_index(config.destroyableCountArray, randomGenerator);
                    // When no count has weight, no destroyables are spawned.
                    int count = countId < 0 ? 0 : config.destroyableCountArray[countId].count;
                    for (int i = 0; i < count; ++i)
                    {
                        int typeId = random_index(config.destroyableArray, randomGenerator);
                        // No destroyable type has weight, so no more can be drawn.
                        if (typeId < 0)
                            break;
                        destroyableList.Add(new SurvivalDestroyableInstance
                        {
                            destroyableRef = config.destroyableArray[typeId].dataRef,
                            indexInArrayPlusOne = typeId + 1,
                            positionId = i,
                            indexOnLevel = i
                        });
                    }
                }
                wave.destroyablesStartIndex = 0;
                // The wave's destroyables are the half-open range from 0 to the count, e.g. 3
                // destroyables give 0..3.
                wave.destroyablesEndIndex = destroyableList.Count;

                // Pickups are drawn even when the biome spawns no destroyables.
                int pickupCountId = random_index(config.weaponCountByLevelArray, randomGenerator);
                int pickupCount = pickupCountId < 0 ? 0 : config.weaponCountByLevelArray[pickupCountId].count;
                if (pickupCount <= 0 || biome.weaponDataRefArray == null || biome.weaponDataRefArray.Length == 0)
                    return;
                // One weapon is drawn here; it is passed by ref, so the called method can replace
                // it between pickups.
                var pickupRef = biome.weaponDataRefArray[randomGenerator.Range(0, biome.weaponDataRefArray.Length)];
                for (int i = 0; i < pickupCount; ++i)
                    add_pickup_in_a_destroyable_or_add_one(destroyableList, level, randomGenerator, biome, ref pickupRef, wave);
            }

            /// <summary>
            /// Spends the level's rank budget (the first level's own budget, else the biome's share
            /// per level plus the level's leftover) on waves. Each wave is one of waveArray allowed at
            /// this level (boss waves on boss levels only); each enemy spawned costs its rank plus
            /// its rank bias. Spawns with the same category and group id in a wave are the same
            /// enemy. Stops once the budget is spent or maxWavesPerLevel waves are made.
            /// </summary>
            private void recursive_enemies_preparation(SurvivalBiomeLevel templateLevel, SurvivalLevel level)
            {
                var config = GetConfig();
                var randomGenerator = GetRunGame().randomGenerator;
                // Example: a later level with totalRankReserve 40 and leftoverRank 5 gets a budget
                // of 45.
                int budget = level.levelId == 0 ? config.totalEnemyRankForFirstLevel : totalRankReserve + level.leftoverRank;
                var candidates = new List<SurvivalWaveData>();
                // maxLevel 0 means no upper bound. isBoss must match exactly, so boss waves and
                // other waves never mix.
                foreach (var waveData in config.waveArray ?? System.Array.Empty<SurvivalWaveData>())
                    if (waveData.isBoss == level.isBoss && waveData.minLevel <= level.levelId && (waveData.maxLevel == 0 || level.levelId <= waveData.maxLevel))
                        candidates.Add(waveData);

                int waveCount = 0;
                // A whole wave is added even if it overshoots, so the budget can end negative:
                // with 10 left and a wave costing 4+4+4, it drops to -2 and the loop ends.
                // Candidates are picked uniformly and can repeat.
                while (budget > 0 && waveCount < config.maxWavesPerLevel && candidates.Count > 0)
                {
                    var waveData = candidates[randomGenerator.Range(0, candidates.Count)];
                    var wave = new SurvivalWaveInstance
                    {
                        waveId = level.waveList.Count,
                        eventList = new List<SurvivalEventInstance>(),
                        dynamicEventList = new List<SurvivalDynamicEvent_s>()
                    };
                    // Created for each wave, so group ids are never shared between waves.
                    var enemyByGroup = new Dictionary<EnemyInWaveId_s, SurvivalEnemyId_s>();
                    foreach (var eventData in waveData.eventArray ?? System.Array.Empty<SurvivalEventData>())
                    {
                        switch (eventData)
                        {
                        case SEvDataSpawnEnemy spawn:
                            for (int i = 0; i < spawn.count; ++i)
                            {
                                var key = new EnemyInWaveId_s(spawn.categoryName, spawn.groupId);
                                // Group id 0 always picks a fresh enemy. With a nonzero group, the
                                // first spawn picks and stores; later spawns reuse it. E.g. count
                                // 3, group 1 gives one pick, three spawn events of that enemy, and
                                // three charges to the budget.
                                if (spawn.groupId == 0 || !enemyByGroup.TryGetValue(key, out var enemyId))
                                {
                                    enemyId = pick_enemy(config, spawn.categoryName, level, randomGenerator);
                                    if (enemyId.Equals(SurvivalEnemyId_s.Invalid))
                                        break;
                                    if (spawn.groupId != 0)
                                        enemyByGroup.Add(key, enemyId);
                                }
                                var enemy = config.enemyCategoryArray[enemyId.categoryId].enemyArray[enemyId.enemyId];
                                budget -= enemy.Rank + enemy.rankBias;
                                wave.eventList.Add(new SEvInstSpawnEnemy { enemyId = enemyId, timeBeforeNext = spawn.timeBeforeNext });
                            }
                            break;
                        // Event data of any type not listed here adds nothing to the wave.
                        case SEvDataCountEnemies countEnemies:
                            wave.eventList.Add(new SEvInstCountEnemies { lesserOrEqualTo = countEnemies.lesserOrEqualTo });
                            break;
                        case SEvDataCheckEnemyLife checkLife:
                            wave.eventList.Add(new SEvInstCheckEnemyLife { referenceFactor = checkLife.referenceFactor, oneIsEnough = checkLife.oneIsEnough });
                            break;
                        case SEvDataPlayFeedback feedback:
                            wave.eventList.Add(new SEvInstPlayFeedback { feedbackDataRef = feedback.feedbackDataRef, timeBeforeNext = feedback.timeBeforeNext });
                            break;
                        case SEvDataFocusOnEnemies focus:
                            wave.eventList.Add(new SEvInstFocusOnEnemies { active = focus.active, timeBeforeNext = focus.timeBeforeNext });
                            break;
                        }
                    }
                    // A wave whose spawns all fail still counts toward maxWavesPerLevel, which
                    // then ends the loop when the budget is left unspent.
                    level.waveList.Add(wave);
                    ++waveCount;
                }
            }

            /// <summary>
            /// An enemy of the category allowed at this level and in this biome. A category that
            /// tracks and rotates its spawns gives each enemy once before repeating one.
            /// </summary>
            private SurvivalEnemyId_s pick_enemy(SurvivalConfigData config, string categoryName, SurvivalLevel level, RandomGenerator randomGenerator)
            {
                var biome = GetRunGame().GetSurvivalBiome(level.biomeId);
                for (int c = 0; c < config.enemyCategoryArray.Length; ++c)
                {
                    var category = config.enemyCategoryArray[c];
                    // Only the first category with a matching name is used.
                    if (category.name != categoryName)
                        continue;
                    // The record lives in a field, so rotation carries over between waves and
                    // levels built on this object.
                    if (!spawnedEnemiesByCategory.TryGetValue(categoryName, out var spawned))
                        spawnedEnemiesByCategory.Add(categoryName, spawned = new SurvivalEnemyIdList());
                    _tempIdList.Clear();
                    // Pass 0 leaves out enemies already spawned; if none remain, pass 1 clears the
                    // record and starts the rotation again. Example: with 3 allowed enemies
                    // spawned as 0, 2, 1, pass 0 finds none and pass 1 offers all 3.
                    for (int pass = 0; pass < 2 && _tempIdList.Count == 0; ++pass)
                    {
                        if (pass == 1)
                            spawned.idList.Clear();
                        for (int e = 0; e < category.enemyArray.Length; ++e)
                        {
                            var enemy = category.enemyArray[e];
                            // An enemy with exclusiveToBiomeId below 0 fits any biome unless the
                            // biome wants only exclusive enemies; otherwise it fits only its own
                            // biome.
                            bool allowed = enemy.minLevel <= level.levelId && (enemy.maxLevel == 0 || level.levelId <= enemy.maxLevel)
                                && (enemy.exclusiveToBiomeId < 0 ? !biome.onlyExclusiveEnemies : enemy.exclusiveToBiomeId == level.biomeId);
                            if (allowed && !(category.trackAndRotateSpawns && spawned.idList.Contains(e)))
                                _tempIdList.Add(e);
                        }
                    }
                    // No enemy of the category is allowed at this level and biome.
                    if (_tempIdList.Count == 0)
                        return SurvivalEnemyId_s.Invalid;
                    int enemyId = _tempIdList[randomGenerator.Range(0, _tempIdList.Count)];
                    // Only rotating categories record spawns.
                    if (category.trackAndRotateSpawns)
                        spawned.idList.Add(enemyId);
                    return new SurvivalEnemyId_s(c, enemyId);
                }
                // No category has this name.
                return SurvivalEnemyId_s.Invalid;
            }
        }
    }
}
