/*
 * Describes the meta-game configuration as a serialized asset tree: tiers hold stages, stages hold
 * level references, music state and next-stage transition lists, and the root also lists arcade
 * stages, playable characters and free-training spawnables. Array and list fields start empty
 * rather than null, so code reading an asset that lacks a field can loop over it directly.
 */
using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The meta-game's configuration asset: the story tiers and their stages, the arcade stages,
    /// the playable characters and what free training can spawn.
    /// </summary>
    [ProtoRoot]
    public sealed class MetaGameConfigData
    {
        /// <summary>
        /// The configuration in use (Configuration.MetaGame.current_config).
        /// </summary>
        public static MetaGameConfigData instance;

        /// <summary>
        /// Each array starts empty; a stage with no transition data still has this object with
        /// three empty arrays.
        /// </summary>
        public sealed class NextStageTransitionData
        {
            [Tag(1)] public int[] coms = new int[0];
            [Tag(2)] public int[] cas = new int[0];
            [Tag(3)] public int[] all_majors = new int[0];
        }

        public sealed class Stage
        {
            [Tag(1)] public AssetRef_s<LevelData>[] levelRefArray = new AssetRef_s<LevelData>[0];
            [Tag(2)] public int musicStateId;
            [Tag(3)] public NextStageTransitionData next_stage_transition_data = new NextStageTransitionData();
        }

        public sealed class Tier
        {
            [Tag(1)] public Stage[] stageArray = new Stage[0];
        }

        public sealed class CharacterLink
        {
            [Tag(1)] public AssetRef_s<CharacterData> dataRef;

            /// <summary>
            /// Resolves through the asset reference on every read; it stores no copy.
            /// </summary>
            public CharacterData characterData => dataRef.Asset;
        }

        public sealed class PlayableCharacter
        {
            [Tag(1)] public string id;
            [Tag(2)] public CharacterLink characterRef = new CharacterLink();
        }

        public sealed class AlternateSkin
        {
            [Tag(1)] public string id;
            [Tag(2)] public int palette;
        }

        /// <summary>
        /// Abstract, so each spawnable is one of the three nested kinds. Each kind carries its own
        /// Tag on the class, and its own field uses Tag 2 beside the base's name at Tag 1.
        /// </summary>
        public abstract class FreeTrainingSpawnable
        {
            [Tag(1)] public string name;

            [Tag(1)]
            public sealed class Character : FreeTrainingSpawnable
            {
                [Tag(2)] public AssetRef_s<CharacterData> characterRef;
            }

            [Tag(2)]
            public sealed class Weapon : FreeTrainingSpawnable
            {
                [Tag(2)] public AssetRef_s<Gameplay.PickupData> pickupRef;
            }

            [Tag(3)]
            public sealed class Destroyable : FreeTrainingSpawnable
            {
                [Tag(2)] public string destroyableId;
            }
        }

        /// <summary>
        /// Tags 1 to 5 each name one root field.
        /// </summary>
        [Tag(1)] public Tier[] tierArray = new Tier[0];
        [Tag(2)] public Stage[] arcadeStageArray = new Stage[0];
        [Tag(3)] public List<PlayableCharacter> playerCharacters_list = new List<PlayableCharacter>();
        [Tag(4)] public List<FreeTrainingSpawnable> freeTrainingSpawnableList = new List<FreeTrainingSpawnable>();
        [Tag(5)] public int[] packIndexByPackId = new int[0];
    }
}
