/*
 * Holds the runtime state of a survival mode. Each wave keeps its event list, dynamic events, the
 * slice of level destroyables it owns, which players may interact, and the tick its objects spawn.
 * Events are small data classes derived from one empty base, one class per kind of step.
 * Spawn-enemy events also resolve their enemy from the current wave, and destroyable entries
 * record their place in both the config and the level.
 */
using System;
using System.Collections.Generic;

using CommonLib;

using static CommonLib.math;

namespace BeatThemAll.Gameplay
{
    // Waves of enemy
    public sealed partial class SurvivalWaveInstance
    {
        [Tag(1)] public int waveId;
        [Tag(2)] public List<SurvivalEventInstance> eventList;
        [Tag(3)] public List<SurvivalDynamicEvent_s> dynamicEventList;
        /// <summary>
        /// This wave's destroyables are [destroyablesStartIndex, destroyablesEndIndex) of the
        /// level's destroyable list.
        /// </summary>
        [Tag(4)] public int destroyablesStartIndex;
        /// <summary>
        /// The end is exclusive: a start of 4 and an end of 7 cover indices 4, 5 and 6.
        /// </summary>
        [Tag(5)] public int destroyablesEndIndex;
        /// <summary>Bit i set: player i may interact during this wave.</summary>
        [Tag(6)] public int allowInteractWithPlayerIndexMask;
        /// <summary>Tick the wave's objects spawn at.</summary>
        [Tag(7)] public int spawnTick;
    }

    public class SurvivalEventInstance
    {
    }

    [Tag(1, "spawn enemy")]
    public sealed partial class SEvInstSpawnEnemy : SurvivalEventInstance
    {
        /// <summary>
        /// Reads the current level through LevelInstance on every access.
        /// </summary>
        static LevelRuntime level => LevelInstance.level;

        [Tag(1)] public SurvivalEnemyId_s enemyId;
        [Tag(2)] public int timeBeforeNext;
        [Tag(3)] public string soundEvent;
        [Tag(4)] public int positionId;
        /// <summary>Id of the wave this spawn belongs to.</summary>
        [Tag(5)] public int waveId;

        public SurvivalEnemy Enemy
        {
            get
            {
                var wave = level.SurvivalState.Wave;

                // A spawn event from a wave other than the current one resolves to null.
                if ( wave.waveId != waveId )
                {
                    return null;
                }

                // categoryId and enemyId are used as array indices without a range check.
                return wave.spawnerArray[enemyId.categoryId].enemyArray[enemyId.enemyId];
            }
        }

    }


    [Tag(2, "count enemies")]
    public sealed class SEvInstCountEnemies : SurvivalEventInstance
    {
        [Tag(1)] public int lesserOrEqualTo;
        [Tag(2)] public int timeBeforeNext;
    }
    [Tag(3, "check enemy life")]
    public sealed class SEvInstCheckEnemyLife : SurvivalEventInstance
    {
        [Tag(1)] public Fix referenceFactor;
        [Tag(2)] public AssetRef_s<CharacterData>[] characterFilterArray;
        [Tag(3)] public bool oneIsEnough;
    }
    [Tag(4)]
    public sealed class SEvInstSpawnBonusTvs : SurvivalEventInstance
    {
        [Tag(1)] public int[] bonusIdArray;
        [Tag(2)] public int bonusCount;
    }
    [Tag(5)]
    public sealed class SEvInstWaitForBonus : SurvivalEventInstance
    {
    }


    [Tag(9)]
    public sealed class SEvInstSpawnPortal : SurvivalEventInstance
    {
    }
    [Tag(10)]
    public sealed class SEvInstWaitForPortal : SurvivalEventInstance
    {
    }

    [Tag(6)]
    public sealed class SEvInstSpawnPlayers : SurvivalEventInstance
    {
    }
    [Tag(7)]
    public sealed class SEvInstSpawnDestroyables : SurvivalEventInstance
    {
        [Tag(1)] public List<SurvivalDestroyableInstance> destroyableList;
		/// <summary>
		/// Being ThreadStatic, each thread sees its own list, and it starts as null on every
		/// thread.
		/// </summary>
		[ThreadStatic]
		static List<AssetRef_s<DestroyableObjectData>> tempDestroyableList;
	}

    [Tag(8)]
    public sealed class SEvInstSetSimulationSpeedFactor : SurvivalEventInstance
    {
        [Tag(1)] public Fix speedFactor;
        [Tag(2)] public int timeBeforeNext;
    }

    [Tag(11)]
    public sealed class SEvInstPlayFeedback : SurvivalEventInstance
    {
        [Tag(1)] public AssetRef_s<FeedbackData> feedbackDataRef;

        [Tag(2)] public int timeBeforeNext;
    }


    [Tag(12)]
    public sealed class SEvInstFocusOnEnemies : SurvivalEventInstance
    {
        [Tag(1)] public bool active;

        [Tag(3)] public int timeBeforeNext;
    }

    public sealed partial class SurvivalDestroyableInstance
    {
        [Tag(1)] public AssetRef_s<DestroyableObjectData> destroyableRef;
        [Tag(2)] public int positionId;

        [Tag(3)] public AssetRef_s<PickupData> pickupDataRef;
        /// <summary>
        /// 1 + index in the survival config's destroyable array; 0 means none.
        /// </summary>
        [Tag(4)] public int indexInArrayPlusOne;
        [Tag(5)] public bool isDead;
        [Tag(6)] public int tickSpawned;
        /// <summary>Index in the level's destroyable list.</summary>
        [Tag(7)] public int indexOnLevel;
    }
}
