using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.Gameplay
{
    public unsafe sealed partial class Character
    {
        /// <summary>
        /// Coarse life phase; a character in play is ACTIVE.
        /// </summary>
        public ProcessState ProcessState = ProcessState.ACTIVE;

        /// <summary>
        /// Banked life that bleeds away while a combo goes on (the timer), and what is left of it.
        /// </summary>
        public int LifeBleedingTimer;
        public Fix LifeBleedingValue;

        public int doubleInvincibleTimer;

        /// <summary>
        /// The hurt the character is in sends it airborne.
        /// </summary>
        public bool IsHurtCausingAir;

        /// <summary>
        /// Character type id (the AI-versus-AI rosters list these).
        /// </summary>
        public int typeId;

        public GrabbedLifeBar grabbedLifeBar = new GrabbedLifeBar();

        /// <summary>
        /// Per depth plane, the floor row under each column of the level.
        /// </summary>
        public FloorMap_s[] _characterFloorMap;

        /// <summary>
        /// Movement the AI asks for this frame.
        /// </summary>
        public WantedMovement_s wantedMovement;

        private CharacterBehaviour _behav;

        public bool Dead => !alive;

        public CharacterBehaviour Behav => _behav ??= new CharacterBehaviour(this);

        public struct WantedMovement_s
        {
            public FixVec2 direction;

            public void move(FixVec2 movement)
            {
                direction = movement;
            }
        }

        public struct FloorMap_s
        {
            public int[] _floorCharacters_i32;
        }

        /// <summary>
        /// Life bar shown while grabbed; BGrabMaxProperty is set for a grab that holds the character
        /// at full height, which uses the other be-grabbed box.
        /// </summary>
        public sealed class GrabbedLifeBar
        {
            public Property_s<bool> BGrabMaxProperty;
        }

        public struct Property_s<T>
        {
            public T value;

            public T Get() => value;
        }
    }

    public enum Directions
    {
        Left,
        Right,
    }

    /// <summary>
    /// What the AI steering reads and writes of a character: walk attributes, facing, and the
    /// hitboxes of the sequence it plays.
    /// </summary>
    public sealed class CharacterBehaviour
    {
        private readonly Character character;

        public CharacterBehaviour(Character character)
        {
            this.character = character;
            this.MoveAttribs = new MoveAttributes(character);
        }

        public MoveAttributes MoveAttribs { get; }

        public BehaviorSequence BehaviorSequence { get; } = new BehaviorSequence();

        /// <summary>
        /// Left is direction -1, Right is direction 1.
        /// </summary>
        public Directions Direction
        {
            get => character.Direction < 0 ? Directions.Left : Directions.Right;
            set => character.Direction = value == Directions.Left ? -Fix.One : Fix.One;
        }

        public sealed class MoveAttributes
        {
            private readonly Character character;

            public MoveAttributes(Character character)
            {
                this.character = character;
            }

            public Fix WalkVelocity => character.Data.walkSpeed.x;
        }
    }

    /// <summary>
    /// Hitboxes of a sequence; one with 2D attributes takes the matching (same ID) hitbox of the
    /// move it plays.
    /// </summary>
    public sealed class BehaviorSequence
    {
        public List<Hitbox> Hitboxes = new List<Hitbox>();

        public sealed class Hitbox
        {
            public int ID;
            public bool HasChar2dAttribs;
            public Hitbox Char2d;
        }
    }

    /// <summary>
    /// The small move of the difficulty settings (BtSmallMove): its walk velocity and hitboxes.
    /// </summary>
    public sealed class Move
    {
        public Fix WalkVelocity;
        public BehaviorSequence Char2d = new BehaviorSequence();
    }

    /// <summary>
    /// The scene in play. In 2D mode (versus, two fighters face to face) the camera sets the
    /// facing of the characters instead of their own walk direction.
    /// </summary>
    public sealed class GameScene
    {
        public static GameScene Instance { get; } = new GameScene();

        public bool IsChar2DMode => game.IsVersus;

        public CameraMan CameraMan { get; } = new CameraMan();
    }

    public sealed class CameraMan
    {
        /// <summary>
        /// Turns each character toward the nearest character of another team.
        /// </summary>
        public void setCharactersOrientation()
        {
            foreach (var chr in game.Characters)
            {
                Character nearest = null;
                foreach (var other in game.Characters)
                {
                    if (other.teamId != chr.teamId && (nearest == null || Fix.Abs(other.X - chr.X) < Fix.Abs(nearest.X - chr.X)))
                    {
                        nearest = other;
                    }
                }

                if (nearest != null)
                {
                    chr.Behav.Direction = nearest.X < chr.X ? Directions.Left : Directions.Right;
                }
            }
        }
    }
}

namespace BeatThemAll.Gameplay
{
    public static class character_data_ref_extensions
    {
        extension(AssetRef_s<CharacterData> dataRef)
        {
            /// <summary>
            /// Charset modifier of the character (alternate proportions); none here, so its scale
            /// is one.
            /// </summary>
            public CharsetModifierRef_s CharsetModifierRef => default;

            /// <summary>
            /// The name is a localization key (translator falls back to the key itself).
            /// </summary>
            public int StringIndex => 0;
        }
    }

    public struct CharsetModifierRef_s
    {
        public CharsetModifier Get() => CharsetModifier.none;
    }

    public sealed class CharsetModifier
    {
        public static readonly CharsetModifier none = new CharsetModifier();

        public FixVec2 scale = FixVec2.One;
    }
}
