/*
 * Holds the data for a family of function nodes that the game runs through one shared context. The
 * abstract base declares execute(ref FunctionContext_s), and every nested sealed subclass
 * overrides it. The subclasses carry tagged fields that configure them. Four combinators
 * (multiple, and, or, not) hold child nodes and call their execute with the same context, so nodes
 * nest into trees. Those combinators decide what to do next by reading the child's c.result. The
 * few leaf nodes whose bodies appear here write into game.state or game.LevelState and then report
 * success through c.set_result(true).
 */
using System;
using System.Collections.Generic;
using BeatThemAll.MetaGame;
using CommonLib;

namespace BeatThemAll.Gameplay
{
    /// <summary>
    /// Base of every function node. Subclasses nest inside it, and each one carries its own
    /// class-level TagAttribute number. No two FunctionData subclasses in this class share a tag
    /// number, and none uses 9, 35 or 112. The nested wait_objective.Instance reuses 102, but it
    /// derives from FunctionInstance rather than FunctionData.
    /// </summary>
    [ProtoRoot(false)]
    [CanBeNull]
    public abstract class FunctionData
    {
        public int _globalId;
        /// <summary>Script entry this function is (begin, ...); none for the other functions.</summary>
        public FunctionEnum kind;

        /// <summary>
        /// The context travels by ref, so whatever a callee writes to c.result or through
        /// c.set_result is what the caller reads back afterwards. The combinators below depend on
        /// this: they pass their own c straight into each child and then inspect c.result once the
        /// child returns.
        /// </summary>
        public abstract void execute(ref FunctionContext_s c);

        /// <summary>
        /// Runs every child in array order, whatever each one reports, and then claims success for
        /// itself. For example, with [A fails, B completes], A runs, then B runs, and the caller
        /// still sees success. Unlike and/or, it does not clear c.result between children, so each
        /// child starts with the value the previous child left behind.
        /// </summary>
        [TagAttribute(3)]
        public sealed class multiple : FunctionData
        {
            /// <summary>
            /// Must not be null and must hold no null entries. A foreach over a null array, or
            /// calling execute on a null element, throws NullReferenceException and stops the rest
            /// of the chain.
            /// </summary>
            [TagAttribute(1)]
            public FunctionData[] functionArray;
            public override sealed void execute(ref FunctionContext_s c)
            {
                foreach (var function in functionArray)
                {
                    function.execute(ref c);
                }
                // Overwrites whatever the last child wrote, so no child's failure reaches the
                // caller. An empty array also arrives here and reports success.
                c.set_result(true);
            }
        }

        /// <summary>
        /// Short-circuit conjunction. Trace [A completes, B fails, C]: A runs and completes, B runs
        /// and fails, set_result(false) follows, and C never runs. Side effects of A and B remain,
        /// because nothing is undone on failure.
        /// </summary>
        [TagAttribute(12, "and")]
        public sealed class and : FunctionData
        {
            [TagAttribute(1, "functions")]
            public FunctionData[] functionArray;
            public override sealed void execute(ref FunctionContext_s c)
            {
                // Stops at the first entry that does not complete.
                foreach (var function in functionArray)
                {
                    // Clears the previous child's value first, so the comparison below reflects
                    // only what this child wrote. Without it, a child that sets no result would
                    // inherit the earlier child's completed value and let the chain continue.
                    c.result = default;
                    function.execute(ref c);
                    // Only FunctionResultEnum.completed counts as success here. Any other value,
                    // including the cleared default if that is not completed, ends the chain.
                    if (c.result != FunctionResultEnum.completed)
                    {
                        c.set_result(false);
                        // The early return skips the remaining children and the final success
                        // call.
                        return;
                    }
                }
                // Reached only when every child completed. With an empty array the loop body never
                // runs, so the node succeeds.
                c.set_result(true);
            }
        }

        /// <summary>
        /// Short-circuit disjunction. Trace [A fails, B completes, C]: A runs, B runs and
        /// completes, and the method returns at once, so C never runs. An empty array or an
        /// all-failing array ends in set_result(false).
        /// </summary>
        [TagAttribute(13, "or")]
        public sealed class or : FunctionData
        {
            [TagAttribute(1, "functions")]
            public FunctionData[] functionArray;
            public override sealed void execute(ref FunctionContext_s c)
            {
                // Stops at the first entry that completes.
                foreach (var function in functionArray)
                {
                    // Cleared for the same reason as in and: each test must see only the current
                    // child's result.
                    c.result = default;
                    function.execute(ref c);
                    if (c.result == FunctionResultEnum.completed)
                    {
                        // Returns without calling set_result. The completed value the child just
                        // wrote stays in c.result and becomes this node's own outcome.
                        return;
                    }
                }
                // Reached only when no child completed, or the array was empty.
                c.set_result(false);
            }
        }

        /// <summary>
        /// Inverts one child's outcome. The function field must be non-null, or execute throws
        /// NullReferenceException before any result is set.
        /// </summary>
        [TagAttribute(17, "not")]
        public sealed class not : FunctionData
        {
            [TagAttribute(1, "function")]
            public FunctionData function;
            public override sealed void execute(ref FunctionContext_s c)
            {
                // Cleared so the test below reads only this child's answer and not the caller's
                // earlier value.
                c.result = default;
                function.execute(ref c);
                // If the child leaves completed, the comparison yields false and the node reports
                // false. Any other value yields true. So a child that fails makes not report
                // success.
                c.set_result(c.result != FunctionResultEnum.completed);
            }
        }

        [TagAttribute(26, "play feedback")]
        public sealed class play_feedback : FunctionData
        {
            /// <summary>
            /// Members number from 0 in declaration order: relative 0, world 1, global 2, count 3.
            /// count equals the number of members declared before it. A member inserted above count
            /// shifts count and every later value.
            /// </summary>
            public enum PlayPositionEnum
            {
                relative,
                world,
                global,
                count,
            }
            
            [TagAttribute(1, "feedback")]
            public AssetRef_s<FeedbackData> feedbackDataRef;

            /// <summary>
            /// Has no initializer, so a new instance starts at the enum's zero member, relative.
            /// </summary>
            [TagAttribute(4)]
            [Tooltip("If 'relative' has no character/sprite, it will fall back to global.")]
            public PlayPositionEnum playPosition;
            
            [TagAttribute(3)]
            public Vec3 offset;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(88, "stop continuous feedbacks")]
        public sealed class stop_feedback : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(34, "spawn particle")]
        public sealed class spawn_particle : FunctionData
        {
            [TagAttribute(1)]
            public AssetRef_s<AnimatedSpriteData> animatedSprite;
            [TagAttribute(2)]
            public Vec3 offset;
            [TagAttribute(3)]
            public Vec3 velocity;
            [TagAttribute(4)]
            [Tooltip("0 to use anim length\n-1 to loop forever")]
            public int duration;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(28, "spawn projectile")]
        public sealed class chr_spawn_projectile : FunctionData
        {
            [TagAttribute(1)]
            public AssetRef_s<ProjectileData> dataRef;
            /// <summary>
            /// The explicit false initializers in this class match the bool default, so they change
            /// nothing at construction.
            /// </summary>
            [TagAttribute(13)]
            public bool damagesAllCharacters = false;
            [TagAttribute(2)]
            public FixVec3 offset;
            [TagAttribute(3)]
            public FixVec3 speed;
            [TagAttribute(4)]
            public bool relativeToScreen;
            [TagAttribute(10)]
            public bool alignWithCharacterDepth;
            [TagAttribute(5, "YZ relative to camera")]
            public bool xyRelative;
            [TagAttribute(6)]
            public bool onRandomEnemyCharacter;
            [TagAttribute(12)]
            public bool onRandomLivingCharacter;
            [TagAttribute(7)]
            [Tooltip("random position around the bottom of the camera")]
            public bool randomPosition;
            /// <summary>
            /// quantity and period have no initializers, so a freshly built instance holds 0 in
            /// both.
            /// </summary>
            [TagAttribute(8)]
            public int quantity;
            [TagAttribute(9)]
            public int period;
            [TagAttribute(11)]
            public bool canSpawnOutsideOfWalkable = false;
            [TagAttribute(14)]
            public bool takeBodyDirection = false;

            /// <summary>
            /// ThreadStatic gives each thread its own copy of this static list, shared by every
            /// chr_spawn_projectile instance running on that thread. A ThreadStatic field's initial
            /// value is null on every thread, because static initializers do not run per thread.
            /// Any code that uses it must therefore create the list before first use on that
            /// thread.
            /// </summary>
            [ThreadStatic]
            private static List<Character> _chrList;
            /// <summary>
            /// Takes the context by ref like execute, so anything it writes to c is seen by the
            /// caller.
            /// </summary>
            private void spawn_projectile(PhysicalObjectBase source, int d, ref FunctionContext_s c)
            {
            }
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(37, "pop level")]
        public sealed class pop_level : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(41, "spawn timeline")]
        public sealed class spawn_timeline : FunctionData
        {
            [TagAttribute(1)]
            public AssetRef_s<LevelObject> timelineRef;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(42, "finish spawned timeline")]
        public sealed class finish_spawned_timeline : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(64, "post audio event")]
        public sealed class post_audio_event : FunctionData
        {
            [WwiseEvent]
            [TagAttribute(1, "audio event")]
            public string audioEvent;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(113, "check game mode")]
        public sealed class check_game_mode : FunctionData
        {
            [TagAttribute(1)]
            public GameModeEnum gameMode;
            [TagAttribute(2)]
            public bool checkNot;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(1, "chr modify speed")]
        [YamlPreviousName(new[] { "chr_set_speed" })]
        public sealed class chr_modify_speed : FunctionData
        {
            [TagAttribute(1)]
            [Tooltip("Units/frame")]
            public FixModifier_s speedX;
            [TagAttribute(2)]
            [Tooltip("Units/frame")]
            public FixModifier_s speedY;
            [TagAttribute(3)]
            [Tooltip("Units/frame")]
            public FixModifier_s speedZ;
            // A single value whose role depends on the bool below it,
            // speedZTowardTargetIndependentFromX. The two fields are meant to be edited together.
            [TagAttribute(4)]
            [Tooltip("If speedZTowardTargetIndependentFromX = false,\nthis is the max z speed,\nelse, it is the z speed.")]
            public Fix speedZTowardTarget;
            [TagAttribute(6)]
            public bool speedZTowardTargetIndependentFromX = false;
            [TagAttribute(5)]
            public bool randomReverseZ;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(5, "chr hit or throw grabbed character")]
        public sealed class chr_throw_grabbed_character : FunctionData
        {
            /// <summary>
            /// The tooltips on hitId and throwIfAlly both make the decision depend on the sign of
            /// hitId, so a negative hitId selects the throw path.
            /// </summary>
            [TagAttribute(1)]
            [Tooltip("If < 0, throw the character with jumpSpeed.")]
            public int hitId;
            [TagAttribute(4)]
            [Tooltip("If false, throw if hitId < 0.")]
            public bool throwIfAlly = false;
            [YamlPreviousName(new[] { "jumpSpeed" })]
            [TagAttribute(2, "jumpSpeed (grab 0)")]
            public FixVec2 jumpSpeed0;
            [TagAttribute(3, "jumpSpeed (grab 1)")]
            public FixVec2 jumpSpeed1;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(6, "chr turn")]
        public sealed class chr_turn : FunctionData
        {
            [TagAttribute(1)]
            public bool towardScreenCenter;
            [TagAttribute(2)]
            public bool towardTarget;
            [TagAttribute(3)]
            public int absoluteDirection;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(7, "chr turn grabbed character")]
        public sealed class chr_turn_grabbed_character : FunctionData
        {
            [TagAttribute(1)]
            public int id;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(24, "chr throw weapon")]
        public sealed class chr_throw_weapon : FunctionData
        {
            /// <summary>
            /// Numbered from 0 in declaration order: droppedIfDropSpeed 0, dropped 1, thrown 2. The
            /// dropType field below has no initializer, so it starts at droppedIfDropSpeed.
            /// </summary>
            public enum DropType
            {
                droppedIfDropSpeed,
                dropped,
                thrown,
            }

            [Tooltip("If equals to 0 0, wepon will be thrown normaly,\nelse, weapon is thrown in \"dropped\" state at dropSpeed.")]
            [TagAttribute(1)]
            public FixVec2 dropSpeed;
            /// <summary>
            /// Starts at Fix.One rather than the type's default. trackX below does the same, so an
            /// unedited instance carries a multiplier of one in both.
            /// </summary>
            [TagAttribute(2)]
            public Fix gravityMultiplier = Fix.One;
            [TagAttribute(3)]
            public DropType dropType;
            [TagAttribute(4, "track depth")]
            public bool track;
            [TagAttribute(5, "track x speed ajust")]
            public Fix trackX = Fix.One;
            [TagAttribute(7)]
            public Fix additionalSpeedZ;
            [TagAttribute(6)]
            public Fix randomSpeedZ;
            [TagAttribute(8)]
            public Fix minimumSpeedZWhenTrack;
            [TagAttribute(9)]
            public bool onlyIfNotForcedPickup;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(27, "chr star move freeze")]
        public sealed class chr_freeze_everything_else : FunctionData
        {
            [TagAttribute(1)]
            public bool freeze;
            /// <summary>
            /// Both zoomCoef and cameraSpeed are built from float literals (0.5f and 0.1f) each
            /// time an instance is constructed. Changing the literal changes only instances built
            /// afterwards.
            /// </summary>
            [Drag(0.01f, 0.1f, 1.0f, 1.0f)]
            [TagAttribute(2)]
            public Fix zoomCoef = new Fix(0.5f);
            [TagAttribute(3)]
            public FixVec2 cameraOffset;
            [Drag(0.005f, 0.0f, 99.0f, 1.0f)]
            [TagAttribute(4)]
            public Fix cameraSpeed = new Fix(0.1f);

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(40, "chr deactivate freeze visual effect")]
        public sealed class deactivate_freeze_effect : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(29, "chr set invincible timer")]
        public sealed class chr_set_invincible_timer : FunctionData
        {
            /// <summary>
            /// Numbered from 0 in declaration order: invincible 0 through ultraInvincible 6. The
            /// type field has no initializer, so a new instance holds invincible, and timer starts
            /// at 0.
            /// </summary>
            public enum TypeEnum
            {
                invincible,
                scriptedInvincible,
                superArmor,
                canNotBeGrabbed,
                superArmorCanNotBeGrabbed,
                specialContinual,
                ultraInvincible,
            }
            
            [TagAttribute(1)]
            public int timer;
            [TagAttribute(2)]
            public TypeEnum type;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(46, "chr displacement z toward target")]
        public sealed class displacement_toward_target : FunctionData
        {
            [TagAttribute(1)]
            public Fix maxSpeedZ;
            [TagAttribute(2)]
            public bool interruptMoveIfAnyCollision;
            [TagAttribute(3)]
            public bool firstLinkAfterInterruptMove;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(51, "chr force falling")]
        public sealed class chr_force_falling : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(52, "chr force gravity coef")]
        public sealed class chr_force_gravity_coef : FunctionData
        {
            [TagAttribute(1)]
            public Fix coef;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(55, "chr change floor height")]
        public sealed class chr_change_floor_height : FunctionData
        {
            [TagAttribute(1)]
            public Fix height;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(56, "chr set phase")]
        public sealed class chr_set_phase : FunctionData
        {
            [TagAttribute(1)]
            public int phase;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(60, "chr set stance")]
        public sealed class chr_set_stance : FunctionData
        {
            [TagAttribute(1)]
            public int stance;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(97, "chr check stance")]
        public sealed class chr_check_stance : FunctionData
        {
            [TagAttribute(1)]
            public int stance;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(61, "chr spawn weapon")]
        public sealed class chr_spawn_weapon : FunctionData
        {
            [TagAttribute(1, "weapon")]
            public AssetRef_s<PickupData> pickupRef;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(65, "chr set parry")]
        public sealed class chr_set_parry : FunctionData
        {
            [TagAttribute(1)]
            public bool value;
            [TagAttribute(2)]
            public string moveName;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(67, "chr spawn npc")]
        public sealed class chr_spawn_npc : FunctionData
        {
            [TagAttribute(1)]
            public AssetRef_s<CharacterData> character;
            [TagAttribute(2)]
            public AssetRef_s<BtNodeData> startAi;
            [TagAttribute(3)]
            [Tooltip("If false, use the standard rules for the teamId\nIf true, the spawned character will have the same teamId as the character that spawned it.")]
            public bool forceTeamIdToSourceTeamId = false;
            [TagAttribute(4)]
            [Tooltip("For when paletted Roo spawns a Bruce.")]
            public bool applyCurrentPalette = false;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(68, "chr spawn damage area")]
        public sealed class chr_spawn_damage_area : FunctionData
        {
            [TagAttribute(1)]
            public AssetRef_s<DamageAreaData> dataRef;
            [TagAttribute(2)]
            public FixVec2 offset;
            [TagAttribute(3)]
            public bool offsetInTheDirectionOfTheCharacter;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(69, "chr control weapons")]
        public sealed class chr_control_weapons : FunctionData
        {
            [TagAttribute(1)]
            public Fix speed;
            [TagAttribute(2)]
            public Fix acceleration;

            /// <summary>
            /// Per-thread static list, shared by every instance of this class on one thread. Like
            /// every ThreadStatic field, it starts null on each thread and has to be created there
            /// before first use.
            /// </summary>
            [ThreadStatic]
            private static List<PickupInstance> pickupList;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(70, "chr jump to target")]
        public sealed class chr_jump_to_target : FunctionData
        {
            [TagAttribute(1)]
            public Fix speedY;
            [TagAttribute(2)]
            public Fix maxHorizontalSpeed;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(76, "chr check phase")]
        public sealed class chr_check_phase : FunctionData
        {
            [TagAttribute(2)]
            public ComparisonEnum comparison;
            [TagAttribute(3)]
            public int phaseId;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(78, "chr set friction coef")]
        public sealed class chr_set_friction_coef : FunctionData
        {
            [TagAttribute(1)]
            public Fix frictionCoef;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(79, "chr set stamina regen")]
        public sealed class chr_set_stamina_regen : FunctionData
        {
            [TagAttribute(1)]
            public Fix regenSpeedMultiplier;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(85, "chr jump to safe place")]
        public sealed class chr_jump_to_safe_place : FunctionData
        {
            /// <summary>
            /// noChange 0, forward 1, backward 2. The direction field has no initializer, so it
            /// starts at noChange.
            /// </summary>
            public enum DirectionEnum
            {
                noChange,
                forward,
                backward,
            }
            
            [TagAttribute(1)]
            public Fix speedY;
            [TagAttribute(2)]
            public Fix maxHorizontalSpeed;
            [TagAttribute(3)]
            public FixVec2 distance;
            [TagAttribute(4)]
            public DirectionEnum direction;
            [TagAttribute(5)]
            public int dynamicDisplacementFrameCount;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(89, "chr reset dynamic displacement")]
        public sealed class chr_reset_dynamic_displacement : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(90, "chr set on ground")]
        public sealed class chr_set_character_on_ground : FunctionData
        {
            /// <summary>
            /// Both initializers spell out the zero values, 0 and Fix.Zero, that the fields would
            /// hold by default.
            /// </summary>
            [TagAttribute(1)]
            public int duration = 0;
            [TagAttribute(2)]
            public Fix bankedLifeCoef = Fix.Zero;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(93, "chr enable air grab")]
        public sealed class chr_enable_air_grab : FunctionData
        {
            [TagAttribute(1)]
            public bool value;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(101, "chr heal")]
        public sealed class chr_heal : FunctionData
        {
            /// <summary>
            /// Per its tooltip, the value is a signed factor of life rather than a point count. The
            /// sign selects healing or killing.
            /// </summary>
            [TagAttribute(1)]
            [Tooltip("Life factor to restore, 1 to ensure full life, -1 to kill, .5f to add half a bar.")]
            public Fix healingAmount;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(108, "chr hit")]
        public sealed class chr_hit : FunctionData
        {
            [TagAttribute(1)]
            public CharacterData.Hit hitData;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(107, "chr check alt move")]
        public sealed class chr_check_alt_move : FunctionData
        {
            [TagAttribute(1)]
            public MetaGame.AlternateMoveEnum move;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(106, "chr check life")]
        public sealed class chr_check_life : FunctionData
        {
            /// <summary>
            /// Starts at a Fix built from the float 0.5f. The tooltip reads this as half of the
            /// maximum life.
            /// </summary>
            [DragAttribute(0.05f, 0.0f, 1.0f, 1.0f)]
            [TagAttribute(1, "lesser to factor")]
            [Tooltip("0.5 : half the max life")]
            public Fix referenceFactor = new Fix(.5f);
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(36, "(experimental) police attack transition out start")]
        public sealed class police_attack_transition_out_start : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        /// <summary>
        /// Its TagAttribute carries only a number and no display string, like multiple and
        /// wait_objective.Instance.
        /// </summary>
        [TagAttribute(114)]
        public sealed class has_double_as_player : FunctionData
        {
            [TagAttribute(1)]
            public AssetRef_s<CharacterData> chrData;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(115, "chr set auto destruct timer")]
        public sealed class chr_set_auto_destruct_timer : FunctionData
        {
            [TagAttribute(1)]
            public int value;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(2, "select character")]
        public sealed class select_character : FunctionData
        {
            [TagAttribute(1, "character")]
            public AssetRef_s<CharacterData> characterDataRef;
            [TagAttribute(3)]
            public bool firstPlayerAlive;
            [TagAttribute(5)]
            public bool allPlayers;
            [TagAttribute(8)]
            public bool rightmostPlayer;
            [TagAttribute(9)]
            public bool allButRightmostPlayer;
            [TagAttribute(10)]
            [Tooltip("no matter how they spawned")]
            public bool allNPCs;
            [TagAttribute(6, "spawners")]
            public LevelObjectRef_s<LevelObject.CharacterSpawner> spawnerRef;
            [TagAttribute(7, "all spawners' characters")]
            [Tooltip("If unchecked, only the first character of the given spawner will be selected.")]
            public bool allCharacters;
            [TagAttribute(4)]
            [Tooltip("Including both players and NPCs.")]
            public bool everyone = false;
            /// <summary>
            /// Another function node, so this class holds a subtree in the same way the combinators
            /// do. It is a single node and may be null.
            /// </summary>
            [TagAttribute(2)]
            public FunctionData child;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(47, "spawn hazard")]
        public sealed class spawn_hazard : FunctionData
        {
            [TagAttribute(1, "spawner")]
            public LevelObjectRef_s<LevelObject.HazardSpawner> spawnerRef;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(62, "spawn damage area")]
        public sealed class spawn_damage : FunctionData
        {
            [TagAttribute(1)]
            public AssetRef_s<DamageAreaData> dataRef;
            [TagAttribute(2)]
            public FixVec2 position;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(63, "spawn robot")]
        public sealed class spawn_robot : FunctionData
        {
            [TagAttribute(1)]
            public AssetRef_s<RobotData> dataRef;
            [TagAttribute(2)]
            public FixVec2 position;
            [TagAttribute(3)]
            public bool skipSpawnAnim;
            
            /// <summary>
            /// Builds one RobotInstance from dataRef.path, a position and Constants.noPlayerId. The
            /// 2D position field is widened with z fixed at 0: position (4, -2) becomes FixVec3(4,
            /// -2, 0). Each call constructs a new instance and appends it, so running this node
            /// twice leaves two robots in robotList.
            /// </summary>
            public override sealed void execute(ref FunctionContext_s c)
            {
                // The robot and its parts join the level at the given position.
                game.LevelState.robotList.Add(new RobotInstance(dataRef.path, new FixVec3(position.x, position.y, 0), Constants.noPlayerId));
                // Success is reported unconditionally, in the same call, after the add.
                c.set_result(true);
            }
        }

        [TagAttribute(103, "spawn training characters")]
        [Tooltip("spawns characters at the position of the spawner \npickups, following the training config")]
        public sealed class spawn_training_character : FunctionData
        {
            [TagAttribute(1)]
            public bool affectPlayers;
            [TagAttribute(2)]
            public bool affectEverythingElse;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(4, "spawn characters")]
        public sealed class spawn_character : FunctionData
        {
            /// <summary>
            /// all 0, random 1, farthestFromPlayers 2. The mode field has no initializer, so an
            /// unedited spawn_character uses all.
            /// </summary>
            public enum ChoiceModeEnum
            {
                all,
                random,
                farthestFromPlayers,
            }
            
            [TagAttribute(1, "spawner")]
            public LevelObjectRef_s<LevelObject.CharacterSpawner> spawnerRef;
            [TagAttribute(2, "choice mode")]
            public ChoiceModeEnum mode;
            [TagAttribute(3)]
            public AssetRef_s<CharacterData> characterOverride;
            [TagAttribute(4)]
            public AssetRef_s<PickupData> weaponOverride;
            [TagAttribute(5)]
            [Tooltip("Only for cursed arcades. Automatic for Survival")]
            public bool glitchEffect = false;
            
            /// <summary>
            /// Receives the context by ref, the same way execute does.
            /// </summary>
            private void spawn(ref FunctionContext_s c)
            {
            }
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(44, "spawn reinforcements")]
        public sealed class spawn_reinforcements : FunctionData
        {
            /// <summary>
            /// A private value type pairing a spawn location with an offset. Copies of it are
            /// independent, so changing a copy taken out of a list leaves the list entry as it was.
            /// </summary>
            private struct Location_s
            {
                public game.SpawnLocationEnum location;
                public FixVec3 offset;
            }
             
            [TagAttribute(1, "character")]
            public AssetRef_s<CharacterData> characterDataRef;
            [TagAttribute(2, "weapon")]
            public AssetRef_s<PickupData> weaponRef;
            [TagAttribute(3, "starting ai")]
            public AssetRef_s<BtNodeData> btStartRootRef;
            [TagAttribute(4)]
            public FixVec3 spawnSpeed;
            /// <summary>
            /// An array of flags rather than a single spawner reference. It is null until assigned.
            /// </summary>
            [TagAttribute(15)]
            public bool[] spawners;
            /// <summary>
            /// startStance starts at 1 and overrideMaxLife at -1, not at the int default of 0. Code
            /// that tests them must expect these values on an unedited instance.
            /// </summary>
            [TagAttribute(16)]
            public int startStance = 1;
            [TagAttribute(17)]
            public int overrideMaxLife = -1;

            [TagAttribute(18)]
            public bool canBeMultiplied = true;
            [TagAttribute(19)]
            public bool checkMaxEnemiesForReinforcements = true;
            
            /// <summary>
            /// These three per-thread static lists are shared by every spawn_reinforcements on the
            /// same thread. Each one starts null on every thread and must be created there before
            /// use.
            /// </summary>
            [ThreadStatic]
            private static List<Location_s> priorityLocationList;
            [ThreadStatic]
            private static List<Location_s> secondaryLocationList;
            [ThreadStatic]
            private static List<Location_s> tertiarySkyLocationList;

            /// <summary>
            /// The location comes in by ref. Because Location_s is a struct, this is the only way
            /// its changes reach the caller's variable: without ref the method would alter a copy.
            /// </summary>
            private static void modify_location_from_count_this_frame(int countThisFrame, ref Location_s location)
            {
            }
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(73, "spawn pickup")]
        public sealed class spawn_pickup : FunctionData
        {
            [TagAttribute(1, "spawners")]
            public LevelObjectRef_s<LevelObject.PickupSpawner> spawnerRef;
            [TagAttribute(2)]
            public Fix height;
            [TagAttribute(3)]
            public FixVec3 speed;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(74, "spawn destroyable")]
        public sealed class spawn_destroyable : FunctionData
        {
            [TagAttribute(1, "spawners")]
            public LevelObjectRef_s<LevelObject.PhysicalObjectSpawner> spawnerRef;
            
            [TagAttribute(2)]
            [Tooltip("Only for spawners.")]
            public Fix height;

            [TagAttribute(4)]
            [Tooltip("Only for spawners.\nDo not spawn if a destroyable spawned by the same spawner still exists.\nUseful when called in loops.")]
            public bool skipExisting;

            [TagAttribute(5)]
            [Tooltip("Spawns relative to current body.")]
            public AssetRef_s<DestroyableObjectData> destroyableData;
            [TagAttribute(6)]
            [Tooltip("Only when spawning relative to current body.")]
            public FixVec3 offset;
            
            [TagAttribute(3)]
            public FixVec3 speed;

            [TagAttribute(7)]
            public bool setWillBlow;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(116, "despawn destroyable")]
        public sealed class despawn_destroyable : FunctionData
        {
            [TagAttribute(1)]
            public LevelObjectRef_s<LevelObject.PhysicalObjectSpawner> destroyableRef;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(109, "remove all weapons")]
        public sealed class remove_weapons : FunctionData
        {
            [ThreadStatic]
            private static List<PickupInstance> tmpPickupList;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(23, "count characters")]
        public sealed class count_ennemies : FunctionData
        {
            /// <summary>
            /// reference starts at 0, and greaterOrEqual, also false by default, sits beside it.
            /// The field named Min, with tag 1, is a separate int that also starts at 0.
            /// </summary>
            [TagAttribute(2, "lesser or equal to")]
            [Tooltip("Multiplied by the enemyMultiplier of the difficulty, rounded down.")]
            public int reference = 0;
            [TagAttribute(3, "count dead ennemies")]
            public bool countDeadEnnemies = false;
            /// <summary>
            /// An array of asset references. It is null until assigned.
            /// </summary>
            [TagAttribute(4, "valid characters")]
            public AssetRef_s<CharacterData>[] characterArray;
            [TagAttribute(5, "only from this timeline")]
            public bool fromThisTimeline = false;
            [TagAttribute(6, "greater or equal")]
            public bool greaterOrEqual = false;
            [TagAttribute(9, "only enemies")]
            public bool onlyEnemies = false;
            [TagAttribute(1)]
            public int Min;
            [TagAttribute(10, "apply multiplier")]
            [Tooltip("Applies the difficulty's multiplier on the reference.")]
            public bool applyEnemyMultiplier = false;
            [TagAttribute(8, "only from spawners")]
            public LevelObjectRef_s<LevelObject.CharacterSpawner> spawnersRef;
            private bool UseSpawners { get; }
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(48, "check enemy life")]
        public sealed class check_enemy_life : FunctionData
        {
            /// <summary>
            /// Starts at a Fix built from 0.5f. oneIsEnough and succeedsIfNoEnemy both default to
            /// false.
            /// </summary>
            [Drag(0.05f, 0.0f, 1.0f, 1.0f)]
            [Tooltip("0.5 : half the max life")]
            [TagAttribute(1, "lesser to factor")]
            public Fix referenceFactor = new Fix(.5f);
            [TagAttribute(2, "character filter")]
            public AssetRef_s<CharacterData> characterFilter;
            [TagAttribute(3)]
            [Tooltip("By default, everyone meeting the filter must be below the factor.\nCheck this if you need the script to pass as soon as one character is under.")]
            public bool oneIsEnough = false;
            [TagAttribute(4)]
            public bool succeedsIfNoEnemy = false;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(10, "set audio state")]
        public sealed class set_music : FunctionData
        {
            [WwiseState]
            [TagAttribute(1, "music state")]
            public string songRef;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(32, "play anim on decor")]
        public sealed class play_anim_on_decor_object : FunctionData
        {
            [TagAttribute(1)]
            public string objectName;
            [TagAttribute(2)]
            [Tooltip("If empty, stops the animation.")]
            public string animationName;
            [TagAttribute(3)]
            public bool reset;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(58, "play anim on hazard")]
        public sealed class hazard_play_hit : FunctionData
        {
            [TagAttribute(1, "hazard spawner")]
            public LevelObjectRef_s<LevelObject.HazardSpawner> hazardsRef;
            [TagAttribute(2, "animation name")]
            public string hitName;
            [TagAttribute(3, "animation cycle")]
            [Tooltip("When an animation in the list is playing, plays the next animation.")]
            public string[] animationCycleArray;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(66, "set decor zone active")]
        public sealed class set_decor_zone_active : FunctionData
        {
            [TagAttribute(1)]
            public string name;
            [TagAttribute(2)]
            public bool active;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(45, "set decor state step")]
        public sealed class set_decor_state_step : FunctionData
        {
            /// <summary>
            /// Per its tooltip, value is either assigned or added, depending on add.
            /// </summary>
            [TagAttribute(1)]
            public int value;
            [TagAttribute(2)]
            [Tooltip("If false, set the value. If true, add the value.")]
            public bool add;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(33, "next scene")]
        public sealed class next_scene : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(11, "next level")]
        public sealed class transition : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
                // Only asks for the transition. The node does not wait for it, and it does not
                // read anything back from the call.
                game.state.ask_transition_to_next_level();
                // Reports success in the same call that made the request, so the node finishes
                // immediately.
                c.set_result(true);
            }
        }
        
        [TagAttribute(14, "check camera trigger")]
        public sealed class check_camera_trigger : FunctionData
        {
            [TagAttribute(1, "triggers")]
            public LevelObjectRef_s<LevelObject.CameraTrigger> triggersRef;
            /// <summary>
            /// The three check_*_trigger classes share this layout: a trigger reference plus
            /// orMultiple. Per the tooltip, orMultiple selects OR over AND.
            /// </summary>
            [TagAttribute(2, "OR multiple triggers")]
            [Tooltip("Otherwise it's using AND")]
            public bool orMultiple;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(15, "check custom trigger")]
        public sealed class check_custom_trigger : FunctionData
        {
            [TagAttribute(1, "triggers")]
            public LevelObjectRef_s<LevelObject.CustomTrigger> triggersRef;
            [TagAttribute(2, "OR multiple triggers")]
            [Tooltip("Otherwise it's using AND")]
            public bool orMultiple;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(16, "check character trigger")]
        public sealed class check_character_trigger : FunctionData
        {
            [TagAttribute(1, "triggers")]
            public LevelObjectRef_s<LevelObject.CharacterTrigger> triggersRef;
            [TagAttribute(2, "OR multiple triggers")]
            [Tooltip("Otherwise it's using AND")]
            public bool orMultiple;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(18, "timeline is active")]
        public sealed class timeline_is_active : FunctionData
        {
            [TagAttribute(1, "timelines")]
            public LevelObjectRef_s<LevelObject.Timeline> timelinesRef;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(19, "timeline set active")]
        public sealed class timeline_set_active : FunctionData
        {
            [TagAttribute(1, "timelines")]
            public LevelObjectRef_s<LevelObject.Timeline> timelinesRef;
            [TagAttribute(2)]
            public bool value;
            [TagAttribute(3)]
            public bool reset;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(20, "timeline set time")]
        public sealed class timeline_set_time : FunctionData
        {
            [TagAttribute(1, "timelines")]
            public LevelObjectRef_s<LevelObject.Timeline> timelinesRef;
            [TagAttribute(2)]
            public int value;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(25, "timeline is finished")]
        public sealed class timeline_is_finished : FunctionData
        {
            [TagAttribute(1, "timelines")]
            public LevelObjectRef_s<LevelObject.Timeline> timelinesRef;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(87, "wait for timeline time")]
        public sealed class wait_for_timeline_time : FunctionData
        {
            [TagAttribute(1, "timelines")]
            public LevelObjectRef_s<LevelObject.Timeline> timelinesRef;
            /// <summary>
            /// timeMin and timeMax are two independent ints, both starting at 0. Nothing in this
            /// class ties them together.
            /// </summary>
            [TagAttribute(2)]
            public int timeMin;
            [TagAttribute(3)]
            public int timeMax;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(39, "end challenge")]
        public sealed class end_challenge : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(43, "check destroyables destroyed")]
        public sealed class check_destroyables_destroyed : FunctionData
        {
            [TagAttribute(1)]
            public LevelObjectRef_s<LevelObject.PhysicalObjectSpawner> targets;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(21, "set camera")]
        public sealed class set_camera : FunctionData
        {
            [CanBeNull]
            [TagAttribute(1)]
            public Camera.Target target;
            /// <summary>
            /// The default comes from Manager.DefCameraSmoothOther. That value is read each time an
            /// instance is constructed, not stored in this file.
            /// </summary>
            [TagAttribute(2)]
            public int gotoNoneSmoothingDuration = Manager.DefCameraSmoothOther;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(22, "set session mode")]
        public sealed class set_session_mode : FunctionData
        {
            [TagAttribute(1)]
            public GameSessionModeEnum mode;
            [Tooltip("Also stops players")]
            [TagAttribute(2)]
            public bool deactivatePlayerCollisions;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(38, "launch cutscene")]
        public sealed class launch_cutscene : FunctionData
        {
            [TagAttribute(1, "cutscene")]
            public AssetRef_s<GuiNodeData> cutsceneDataRef;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(30, "chr auto goto")]
        public sealed class chr_players_auto_goto : FunctionData
        {
            [TagAttribute(1)]
            public LevelObjectRef_s<LevelObject.PlayerStartGrid> target;
            [TagAttribute(2)]
            [Drag(1.0f, -1.0f, 1.0f, 1.0f)]
            [Tooltip("If 0, look in walk direction.")]
            public Fix direction = new Fix(0.0f);
            [TagAttribute(3)]
            public bool players = true;
            /// <summary>
            /// Starts at Fix.Infinity, and players starts at true.
            /// </summary>
            [TagAttribute(4)]
            public Fix jumpMinDistance = Fix.Infinity;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(80, "chr force cinematic walk")]
        public sealed class chr_goto : FunctionData
        {
            [TagAttribute(1)]
            public Fix directionAndCoefX = Fix.Zero;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(77, "chr teleport")]
        public sealed class chr_players_teleport : FunctionData
        {
            [TagAttribute(1)]
            public LevelObjectRef_s<LevelObject.PlayerStartGrid> target;
            [Tooltip("If 0, keep direction.")]
            [TagAttribute(2)]
            [Drag(1.0f, -1.0f, 1.0f, 1.0f)]
            public Fix direction = new Fix(0.0f);
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(31, "chr force move")]
        public sealed class chr_force_move : FunctionData
        {
            /// <summary>
            /// current 0, spawner 1, characterType 2, count 3. targetType has no initializer, so it
            /// starts at current.
            /// </summary>
            public enum TargetTypeEnum
            {
                current,
                spawner,
                characterType,
                count,
            }
            
            [TagAttribute(3)]
            public TargetTypeEnum targetType;
            [TagAttribute(1, "spawner")]
            public LevelObjectRef_s<LevelObject.CharacterSpawner> targets;
            [TagAttribute(4)]
            public AssetRef_s<CharacterData> characterType;
            [TagAttribute(2)]
            public string moveName;
            /// <summary>
            /// These three fields start at explicit named members (DontCheck, DontCheck and
            /// ForceAiAndPlayer) rather than their enums' zero values.
            /// </summary>
            [TagAttribute(5)]
            public MoveConditionEnum moveCondition = MoveConditionEnum.DontCheck;
            [TagAttribute(6)]
            public StanceEnum moveStance = StanceEnum.DontCheck;
            [TagAttribute(7)]
            public MoveCommandEnum moveCommand = MoveCommandEnum.ForceAiAndPlayer;
            
            private void force_move(Character chr)
            {
            }
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(49, "kill all enemies")]
        public sealed class kill_all_enemies : FunctionData
        {
            [TagAttribute(1)]
            public bool destroyImmediatly = false;
            [TagAttribute(2)]
            public AssetRef_s<CharacterData>[] characterArray;
            [TagAttribute(3)]
            public bool onlyLeftOfCamera = false;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(50, "set simulation speed factor")]
        public sealed class set_simulation_speed_factor : FunctionData
        {
            [TagAttribute(1)]
            public Fix factor;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(72, "set gravity")]
        public sealed class set_gravity : FunctionData
        {
            /// <summary>
            /// multiplier starts at Fix.One, and multiplierSpeed is built from the float 0.25f.
            /// </summary>
            [TagAttribute(1)]
            public Fix multiplier = Fix.One;
            [TagAttribute(2)]
            [Tooltip("How fast it comes back to 1, per second.")]
            public Fix multiplierSpeed = new Fix(0.25f);
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(53, "set camera offset")]
        public sealed class set_camera_offset : FunctionData
        {
            /// <summary>
            /// Named over with the display string override. The two offset limits beside it are
            /// independent Fix fields starting at their default.
            /// </summary>
            [TagAttribute(1, "override")]
            public bool over;
            [TagAttribute(2)]
            public Fix offsetY;
            [TagAttribute(3)]
            public Fix offsetMinX;
            [TagAttribute(4)]
            public Fix offsetMaxX;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(54, "set boss mode")]
        [Tooltip("Displays the boss life bar, and disables the GO prompt.")]
        public sealed class set_boss_mode : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
                // Only sets the flag. Nothing in this class sets it back to false.
                game.state.bossMode = true;
                // Success is reported unconditionally after the assignment.
                c.set_result(true);
            }
        }

        [TagAttribute(82, "set boss end - phase 1")]
        public sealed class set_boss_end_1 : FunctionData
        {
            [TagAttribute(1)]
            public AssetRef_s<FeedbackData> finalHitSound;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(83, "set boss end - phase 2")]
        [Tooltip("100 frames after phase 1")]
        public sealed class set_boss_end_2 : FunctionData
        {
            [TagAttribute(2)]
            public AssetRef_s<GuiNodeData> clearGuiRef;
            [TagAttribute(3)]
            public bool playStageClearedMusic;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(84, "set boss end - phase 3")]
        [Tooltip("100 frames after phase 2")]
        public sealed class set_boss_end_3 : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(71, "set display train warning")]
        public sealed class set_display_train_warning : FunctionData
        {
            /// <summary>
            /// near 0, far 1, high 2, count 3. count equals the number of real warnings before it.
            /// </summary>
            public enum WarningEnum
            {
                near,
                far,
                high,
                
                count,
            }
            
            [TagAttribute(1)]
            public WarningEnum warning;
            [TagAttribute(2)]
            public bool active;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
                // Each real member maps to exactly one flag on game.state. For example, warning =
                // far with active = false assigns displayTrainWarningFar = false and leaves the
                // other two flags untouched. count, or any other value, matches no case, so no
                // flag changes.
                switch (warning)
                {
                    case WarningEnum.near: game.state.displayTrainWarningNear = active; break;
                    case WarningEnum.far: game.state.displayTrainWarningFar = active; break;
                    case WarningEnum.high: game.state.displayTrainWarningHigh = active; break;
                }
                // Reached on every path, including the no-match case, so this node always reports
                // success.
                c.set_result(true);
            }
        }

        [TagAttribute(57, "spawn level")]
        public sealed class spawn_level : FunctionData
        {
            [TagAttribute(1, "level")]
            public AssetRef_s<LevelData> levelDataRef;
            [TagAttribute(2, "return spawn point")]
            public LevelObjectRef_s<LevelObject.PlayerStartGrid> returnSpawnPosRef;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(59, "set camera scrolling")]
        public sealed class set_camera_scrolling_direction : FunctionData
        {
            [TagAttribute(1, "max height")]
            [Tooltip("Stops the camera from going higher to replicate the arena behavior (in Stage2_1)")]
            public Fix cameraHeightStop = Fix.Infinity;
            [TagAttribute(2)]
            public Camera.ScrollingDirectionEnum direction;
            [TagAttribute(3, "min height")]
            public Fix minHeight = Fix.MinusInfinity;
            
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(75, "count pickups")]
        public sealed class count_pickups : FunctionData
        {
            [TagAttribute(2)]
            public int reference = 0;
            /// <summary>
            /// comparison starts at LesserOrEqual and reference at 0, not at whatever the enum's
            /// zero member is.
            /// </summary>
            [TagAttribute(1)]
            public ComparisonEnum comparison = ComparisonEnum.LesserOrEqual;
            [TagAttribute(4, "valid pickups")]
            public AssetRef_s<PickupData>[] pickupArray;
            [TagAttribute(5)]
            public bool checkPickupsInCharactersHands = false;
            [TagAttribute(6)]
            public bool checkThrownWeapons = false;
            [TagAttribute(7, "check pickup in arena")]
            public bool checkWeaponInArena = false;
            [TagAttribute(8)]
            public bool checkInCamera = false;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(81, "on hole spawned")]
        public sealed class on_hole_spawned : FunctionData
        {
            [TagAttribute(1)]
            public LevelObjectRef_s<LevelObject.PlayerStartGrid> positionsRef;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(86, "set constant force")]
        public sealed class set_constant_force : FunctionData
        {
            [TagAttribute(1)]
            public Fix force;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(91, "set achievement")]
        public sealed class set_achievement : FunctionData
        {
            [TagAttribute(1)]
            public string id;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(92, "set character trigger active")]
        public sealed class set_character_trigger_active : FunctionData
        {
            [TagAttribute(1)]
            public LevelObjectRef_s<LevelObject.CharacterTrigger> trigger;
            [TagAttribute(2)]
            public bool value;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(94, "reset destroyables")]
        public sealed class reset_destroyables : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(95, "display go")]
        public sealed class display_go : FunctionData
        {
            [TagAttribute(1)]
            public AssetRef_s<SpriteData> sprite;
            [TagAttribute(2)]
            public bool usePosition;
            [TagAttribute(3)]
            public Vec3 position;
            [TagAttribute(4)]
            public bool blinkForever = false;
            /// <summary>
            /// Starts at a Vec2 built from (0.0f, 0.0f). blinkForever starts at false.
            /// </summary>
            [TagAttribute(5)]
            public Vec2 movement = new Vec2(0.0f, 0.0f);

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(96, "set robot parts feedback")]
        public sealed class set_robot_parts_feedback : FunctionData
        {
            [TagAttribute(1)]
            public AssetRef_s<FeedbackData> feedback;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(98, "set robot active")]
        public sealed class set_robot_active : FunctionData
        {
            [TagAttribute(1)]
            public bool value;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(99, "force onboarding tutorial mode")]
        public sealed class force_onboarding_tutorial_mode : FunctionData
        {
            [TagAttribute(1)]
            public OnboardingTutorialModeEnum value;
            /// <summary>
            /// duration starts at 5 rather than 0. value has no initializer, so it holds its enum's
            /// zero member.
            /// </summary>
            [TagAttribute(2)]
            public int duration = 5;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(100, "set emergency teleport")]
        public sealed class set_emergency_teleport : FunctionData
        {
            [TagAttribute(1)]
            public bool value;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
        
        [TagAttribute(102, "wait objective")]
        public sealed class wait_objective : FunctionData
        {
            /// <summary>
            /// The settings list for the objectives. It is null until assigned, and each entry is
            /// an Objective defined below.
            /// </summary>
            [TagAttribute(1)]
            public Objective[] objectiveArray;
            [TagAttribute(11)]
            [Drag(0.1f, 0.0f, 480.0f, 1.0f)]
            [Tooltip("Max time idling after a move, then fail/reset. (So you're never stuck)\n0:never reset.")]
            public int maxIdleTime;
            [TagAttribute(10)]
            [Tooltip("resets progress if we're hit after that delay\nShould not rewind via parallel timeline")]
            public int noHitTimer;
            [TagAttribute(3)]
            [Drag(1.0f, 0.0f, 999.0f, 1.0f)]
            [Tooltip("Clamp, so 1000 rewinds to the beginning.\nRelative to ease moving stuff around.")]
            public int framesToRewindOnFail;
            [TagAttribute(2)]
            public string objectiveText;
            [Tooltip("Better to change default than the data.")]
            [TagAttribute(5)]
            public int framesToWaitOnceDone;
            [TagAttribute(4)]
            [Tooltip("The button actions to insert in the text")]
            public CommandEnum[] actionArray;
            [TagAttribute(6)]
            [Tooltip("For the 'drop weapon' tuto")]
            public bool skipWithLegacyInputs;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }

            /// <summary>
            /// Settings for one entry of objectiveArray. moveName outranks move per its tooltip,
            /// and each needs* flag is a separate condition with its own tag.
            /// </summary>
            public sealed class Objective
            {
                [TagAttribute(1)]
                public TrainingMoveEnum move;
                [TagAttribute(3)]
                [Tooltip("Has precedence over move enum.")]
                public string moveName;
                [TagAttribute(2)]
                [Tooltip("<>^vLABXYbsa(b:back attack, s:star move, a:AIR)\nunsupported characters stay as text")]
                public string buttons;
                [TagAttribute(11)]
                [Tooltip("Leave empty for auto-label")]
                public string moveLabel;
                
                [TagAttribute(4)]
                [Tooltip("resets progress otherwise")]
                public bool needsLink;
                [TagAttribute(5)]
                [Tooltip("resets progress otherwise")]
                public bool needsGrab;
                [TagAttribute(6)]
                [Tooltip("resets progress otherwise")]
                public bool needsInAir;
                [TagAttribute(7)]
                [Tooltip("resets progress otherwise")]
                public bool needsEnemyInAir;
                [TagAttribute(8)]
                [Tooltip("resets progress otherwise")]
                public bool needsWeapon;
                [TagAttribute(9)]
                [Tooltip("resets progress otherwise")]
                public bool needsRunning;
                [TagAttribute(10)]
                [Tooltip("resets progress otherwise\nmonitors only one character")]
                public bool needsStun;

                public void set_text_move(GuiTextInstance txt, bool startLowercase, int trainingLanguage)
                {
                }
            }

            /// <summary>
            /// Holds mutable progress for a wait_objective, kept apart from the settings on the
            /// enclosing class. Its own noHitTimer field is distinct from the enclosing class's
            /// noHitTimer setting. Its tag is 102, the same number as the enclosing class.
            /// </summary>
            [TagAttribute(102)]
            public sealed class Instance : FunctionInstance
            {
                /// <summary>
                /// The tags on these fields do not follow field order: objectiveId 1,
                /// parentTimelineId 3, done 2, and so on.
                /// </summary>
                [TagAttribute(1)]
                public int objectiveId;
                [TagAttribute(3)]
                public int parentTimelineId;
                [TagAttribute(2)]
                public bool done;
                [TagAttribute(4)]
                public int timer;
                [TagAttribute(5)]
                public int noHitTimer;
                [TagAttribute(6)]
                public bool playerGotHit;
                [TagAttribute(7)]
                public int idleTimer;
                [TagAttribute(8)]
                public bool startIdleTimer;

                private Objective CurrentObjective { get; }
                private void record_move(Character chr)
                {
                }
                public void on_training_move(Character chr, TrainingMoveEnum trainingMove)
                {
                }
                public void on_move_hit(Character source, string moveName, PhysicalObjectBase target)
                {
                }
                public void update_state()
                {
                }
                public void reset()
                {
                }
            }

            /// <summary>
            /// none is 0 and jump is set to 12. Every later member counts up from there: attack 13,
            /// special 14, pickup 15, backAttack 16, starMove 17, forward 18, backward 19, up 20,
            /// down 21, backAtt_0 22, backAtt_1 23. Inserting a member after jump shifts every
            /// value below it.
            /// </summary>
            public enum CommandEnum
            {
                none,
                jump = 12,
                attack,
                
                special,
                pickup,
                
                backAttack,
                starMove,
                
                forward,
                backward,
                up,
                down,
                
                backAtt_0,
                backAtt_1,
            }
        }
        
        [TagAttribute(104, "set training options")]
        [Tooltip("only affects trainign mode")]
        public sealed class set_training_options : FunctionData
        {
            /// <summary>
            /// All four options start false. The tags skip 4: 1, 2, 3, then 5.
            /// </summary>
            [TagAttribute(1)]
            public bool infiniteSpecial = false;
            [TagAttribute(2)]
            public bool infiniteStars = false;
            [TagAttribute(3)]
            public bool invincibleNPC = false;
            [TagAttribute(5)]
            public bool dummyAI = false;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(105, "Set Training Cleared")]
        public sealed class set_training_cleared : FunctionData
        {
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(110, "set decor tag")]
        public sealed class set_decor_tag : FunctionData
        {
            [TagAttribute(1)]
            public string name;
            [TagAttribute(2)]
            public string value;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(111, "check decor condition")]
        public sealed class check_decor_condition : FunctionData
        {
            [CanBeNull]
            [TagAttribute(1)]
            public DecorCondition condition;

            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }

        [TagAttribute(8, "(obsolete) all characters spawned and killed")]
        public sealed class all_characters_spawned_and_killed : FunctionData
        {
            /// <summary>
            /// A single spawner reference with tag 1, the same shape as spawnersRef on
            /// count_ennemies.
            /// </summary>
            [TagAttribute(1, "spawners")]
            public LevelObjectRef_s<LevelObject.CharacterSpawner> spawnersRef;
            public override sealed void execute(ref FunctionContext_s c)
            {
            }
        }
    }
}
