/*
 * Describes an editable character asset as a tree of plain data. The top-level class holds
 * movement, life, stamina, AI, audio, team and feedback settings, and nests arrays of Move, Event,
 * Stance_s and Phase_s entries. Each Move carries arrays of Hit and Link objects: a Link names
 * another move by string, and a Hit can hold further Hit objects, so hit data forms a tree whose
 * branches marked CanBeNull may be missing. Tagged members carry a number, and often a label and
 * tooltip, for editing. Untagged members such as _moveByName or the grab move ids have no
 * initializers and sit beside that data.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using System.Linq;

namespace BeatThemAll {
	/// <summary>
	/// Data of a character that do not depend on a player.
	/// That is, we can use the same character data for 4 players.
	/// </summary>
	[ProtoRoot(isAutoAssignId: false)]
	[EditableAsset("Character", "Chr", "Characters")]
	public sealed partial class CharacterData: IRootAssetEvents {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void on_root_asset_modified(string assetName)
        {
        }

		/// <summary>
		/// Tag numbers in this class do not follow declaration order (1, 10, 15, 2, 3, 21, ...),
		/// and the highest used here is 170. A new tagged field in CharacterData needs a number
		/// none of its siblings already uses, because the number, not the position, is what tells
		/// tagged fields apart.
		/// </summary>
		[Tag(1, "sprite", extended: true)]
		public AssetRef_s<AnimatedSpriteData> spriteDataRef;
		/// <summary>
		/// Only the two behaviour-tree roots use AssetRefOrInline_s. Every other asset field in
		/// this class uses AssetRef_s, and AiAvoidTargetFromDepth holds its tree as a plain
		/// BtNodeData.
		/// </summary>
		[Tag(10, "ai", extended: true)]
		public AssetRefOrInline_s<Gameplay.BtNodeData> btRootRef;
		/// <summary>
		/// Kept separately from btRootRef, so the two trees are edited and stored independently.
		/// </summary>
		[Tag(15, "after stun ai", extended: true)]
		public AssetRefOrInline_s<Gameplay.BtNodeData> btRootAfterStunRef;
		[Tag(2, extended: true)]
		public FixVec2 scale;
		[Tag(3, "friction coef", extended: true)]
		public Fix frictionCoef;
		[Tag(21, extended: true)]
		public Fix receivedHitsVerticalForceMultiplier;
		[Tag(4, "walk speed", extended: true)]
		public FixVec2 walkSpeed;
		[Tag(5, extended: true)]
		public Fix jumpHorizontalSpeed;
		[Tag(136, extended: true)]
		public Fix jumpAirControl;
		[Tag(137, extended: true)]
		public bool canTurnInJump;
		[Tag(117, extended: true)]
		public Fix jumpRunHorizontalSpeedBonus;
		[Tag(6, extended: true)]
		public Fix jumpVerticalSpeed;
		[Tag(23, extended: true)]
		public Fix jumpHurtBoxMinY;
		[Tag(24, extended: true)]
		public Fix jumpHurtBoxHeight;
		[Tag(115, extended: true)]
		public Fix airMoveHurtBoxMinY;
		[Tag(116, extended: true)]
		public Fix airMoveHurtBoxHeight;
		[Tag(132, extended: true)]
		public int aiQuickRecoverPercentage;
		[Tag(9, extended: true)]
		public Fix maxLife;
		[Tag(11, "got hit feedback", extended: true)]
		public AssetRef_s<FeedbackData> gotHitFeedback;
		[Tag(12, "die feedback", extended: true)]
		public AssetRef_s<FeedbackData> dieFeedbackRef;
		/// <summary>
		/// Marked WwiseEvent like fallInHoleSoundEvent, startRunningSoundEvent and
		/// Hit.overrideSoundEvent. audioBank is marked WwiseBank instead, so the two attributes tag
		/// different kinds of audio names.
		/// </summary>
		[Tag(162, extended: true), WwiseEvent]
		public string dieSoundEvent;
		[Tag(163, extended: true), WwiseEvent]
		public string fallInHoleSoundEvent;
		[Tag(13, extended: true)]
		public string displayName;
		[Tag(14, extended: true)]
		public AssetRef_s<SpriteData> portraitSpriteRef;
		[Tooltip("We display arrows over the players heads in 3p and 4p.")]
		[Tag(156, extended: true)]
		public float arrowOffset;
		[Tag(154, extended: true), Tooltip("Only if it's a boss. Leave blanks if it's not a double boss.")]
		public AssetRef_s<SpriteData> doublePortraitSpriteRef;
		[Tag(155, extended: true), Tooltip("only if it's a boss and there's a double boss portrait. If it's not left it's considered right.")]
		public bool doublePortraitLeft;
		/// <summary>
		/// Bool flags here and below default to false, so any flag an asset never sets reads as
		/// off.
		/// </summary>
		[Tag(16, "is fat", extended: true)]
		public bool isFat;
		[Tag(18, extended: true)]
		public Fix grabBoxHalfWidth;
		[Tag(20, extended: true)]
		public int aiNoAttackAfterAttackDuration;
		[Tag(32, extended: true)]
		public int aiGrabBreakTime;
		[Tag(36, extended: true)]
		public bool aiDetectorCheckAll;
		[Tag(37, extended: true)]
		public bool aiCanAttackTargetKOInAir;
		[Tag(38, extended: true)]
		public bool aiCanEmergencyTeleport;
		/// <summary>
		/// Being a class rather than a struct, this can be null, which the CanBeNull mark allows.
		/// Any reader has to check for null before reaching detectionMin or the other members.
		/// </summary>
		[Tag(119, extended: true), CanBeNull]
		public AiAvoidTargetFromDepth aiAvoidTargetFromDepth;
		/// <summary>
		/// There are two separate durations: this one (tag 151) and
		/// scriptedInvincibilityDurationAfterRaising (tag 22). Both are ints and default to 0.
		/// </summary>
		[Tag(151, extended: true)]
		public int invincibilityDurationAfterRaising;
		[Tag(22, extended: true)]
		public int scriptedInvincibilityDurationAfterRaising;
		[Tag(25, extended: true)]
		public bool isBoss;
		[Tag(26, extended: true)]
		public Fix maxStamina;
		[Tag(120, extended: true)]
		public bool alwaysMaxStamina;
		[Tag(121, extended: true)]
		public int timeToStartStaminaRegeneration;
		[Tag(122, extended: true)]
		public Fix staminaRegenerationSpeedMultiplier;
		[Tag(123, extended: true)]
		public int staminaBrokenDuration;
		[Tag(129, extended: true)]
		public bool staminaFullAfterBroken;
		[Tag(143, extended: true)]
		public int guardCrushDuration;
		[Tag(27, extended: true)]
		public AssetRef_s<FeedbackData> standWalkFeedback;
		[Tag(140, extended: true)]
		public AssetRef_s<FeedbackData> permanentFeedback;
		[Tag(28, extended: true), WwiseBank]
		public string audioBank;
		/// <summary>
		/// An int defaults to 0, which already lies in the "&gt;= 0" range the tooltip names. Under
		/// that rule, an instance whose forceTeamId is never set forces team 0, and only a negative
		/// value such as -1 leaves the team alone.
		/// </summary>
		[Tag(29, extended: true), Tooltip("If >= 0, force the team id.\nMost useful values are 0 to make an ally,\nand 2 to create a third team (cops).")]
		public int forceTeamId;
		[Tag(164, extended: true)]
		public bool followPlayersIfAlly;
		/// <summary>
		/// Stance_s and Phase_s are structs, so each element of these arrays always exists,
		/// although the arrays themselves can be null. Reading an element into a local copies it:
		/// changing that local leaves the array untouched, while stanceArray[i].walkSpeed = v
		/// writes in place.
		/// </summary>
		[Tag(30, "stances", extended: true)]
		public Stance_s[] stanceArray;
		[Tag(33, "phases", extended: true)]
		public Phase_s[] phaseArray;
		[Tag(31, extended: true)]
		public Fix runMaxSpeed;
		[Tag(34, "ai weapons", extended: true)]
		public AssetRef_s<Gameplay.PickupData>[] aiPickupWeaponArray;
		[Tag(35, "is maso", extended: true)]
		public bool isMaso;
		/// <summary>
		/// The type argument is CharacterData itself, so one character asset can reference another
		/// character asset of the same kind.
		/// </summary>
		[Tag(133, extended: true)]
		public AssetRef_s<CharacterData> masoReplaceCharacter;
		[Tag(110, extended: true)]
		public AssetRef_s<FeedbackData> blockFeedback;
		[Tag(111, extended: true), Tooltip("Can not shrink the normal hurt box.")]
		public Fix airKoHurtBoxHalfWidth;
		[Tag(114, extended: true)]
		public int durationBeforeAutoDestruct;
		[Tag(118, extended: true)]
		public bool autoCatchThrownWeapons;
		/// <summary>
		/// Like doubleThrowMoveName, grabStruggleReversalMoveName and the untagged dash and
		/// guard-crush names, this refers to a move by string. It only matches a Move whose Name is
		/// spelled identically, because default string comparison is case-sensitive.
		/// </summary>
		[Tag(124, extended: true)]
		public string breakWeaponMoveName;
		[Tag(130, extended: true)]
		public AssetRef_s<FeedbackData> guardCrushFeedback;
		[Tag(134, extended: true)]
		public bool canPickupWeapons;
		[Tag(166, extended: true)]
		public bool overrideNotNormalWeaponsInterractions;
		[Tag(135, extended: true)]
		public AssetRef_s<Gameplay.PickupData> pickupReplaceWeapon;
		[Tag(138, extended: true)]
		public FixVec2 dropWeaponSpeed;
		[Tag(139, extended: true)]
		public Fix dropWeaponGravityMultiplier;
		[Tag(157, extended: true)]
		public bool canEarnScore;
		[Tag(158, extended: true)]
		public string audioSwitch;
		/// <summary>
		/// Event and Move are classes, so both the arrays and their individual elements can be
		/// null.
		/// </summary>
		[Tag(161, "events", extended: true)]
		public Event[] eventArray;
		[Tag(99, "moves", extended: true)]
		public Move[] moveArray;
		[Tag(101, extended: true)]
		public bool friendlyFireOnAllHits;
		[Tag(102, extended: true)]
		public bool canNotBeLiftedFromGround;
		[Tag(103, extended: true)]
		public bool noReactionFromHits;
		[Tag(104, extended: true)]
		public bool alwaysSuperArmor;
		[Tag(125, extended: true)]
		public Fix alwaysSuperArmorDamageMultiplier;
		[Tag(126, extended: true)]
		public bool alwaysSuperArmorCanBeGrabbed;
		[Tag(128, extended: true)]
		public bool noHitCanBreakSuperArmor;
		[Tag(127, extended: true)]
		public bool bossDisplayStaminaBar;
		[Tag(113, extended: true)]
		public bool alwaysInvincible;
		[Tag(105, extended: true)]
		public bool sleepOnGroundInsteadOfDying;
		/// <summary>
		/// Named as an override and typed int, so its default of 0 cannot be told apart from a
		/// deliberate zero-length sleep.
		/// </summary>
		[Tag(106, "time before auto-revive", extended: true), Tooltip("time to sleep on ground before auto-revive (override)")]
		public int overrideTimeToSleepOnGroundBeforeAutoRevive;

		[Tag(108, extended: true)]
		public Fix smallJumpHorizontalSpeed;
		[Tag(109, extended: true)]
		public Fix smallJumpVerticalSpeed;
		[Tag(112, extended: true), Tooltip("wont be counted in the kills in survival, nor added to training list")]
		public bool takesNoDamage;
		[Tag(131, extended: true)]
		public string doubleThrowMoveName;
		[Tag(169, extended: true)]
		public string doubleThrowAllyMoveName;
		[Tag(170, extended: true), Tooltip("Cost of this character in a survival wave's rank budget.")]
		public int rank;
		[Tag(141, extended: true)]
		public bool grabUsePhaseCheck;
		[Tag(142, extended: true)]
		public string grabStruggleReversalMoveName;
		[Tag(144, extended: true)]
		public bool invincibleToRobots;
		[Tag(145, "invincible from damage areas from same team", extended: true)]
		public bool invincibleToDamageAreas;
		[Tag(146, extended: true)]
		public bool chargedAttackChargedFeedbackActive;
		[Tag(147, extended: true)]
		public Fix neutralJumpYSpeedMultiplier;
		[Tag(148, extended: true)]
		public Fix guardHitFreezeMultiplier;
		[Tag(149, extended: true)]
		public Fix guardHitStunMultiplier;
		[Tag(150, extended: true)]
		public AssetRef_s<FeedbackData> grabFeedback;
		[Tag(152, extended: true)]
		public bool canShowSuperArmorFeedback;
		[Tag(153, extended: true)]
		public bool starMoveButtonDoesASpecial;
		[Tag(159, extended: true)]
		public AssetRef_s<FeedbackData> jumpFeedbackOverride;
		[Tag(160, extended: true)]
		public AssetRef_s<FeedbackData> landFeedbackOverride;
		[Tag(165, extended: true)]
		public bool useDefaultAnimForWeaponInHand;
		[Tag(167, extended: true), WwiseEvent]
		public string startRunningSoundEvent;
		[Tag(168, extended: true), Tooltip("Duration added to the grabbed NPC before he starts stuggling")]
		public int extraGrabBreakTime;

		/// <summary>
		/// No Tag attribute, unlike the fields above. If it is built with the default comparer,
		/// keys are case-sensitive, and Dictionary.Add throws when two moves share the same Name.
		/// </summary>
		public Dictionary<string, Move> _moveByName;

		public Move[] _sortedMoveArray;

		/// <summary>
		/// Holds Move arrays grouped under keys of its own ArrayDictionary type. It sits alongside
		/// _moveByName and _sortedMoveArray as a third untagged view of moves.
		/// </summary>
		public ArrayDictionary<Move[]> _moveArrayByWeapon;

		public string forwardDashMoveName;

		public string backDashMoveName;

		public string guardCrushMoveName;

		/// <summary>
		/// Two-level lookup: first by AnimationEnum, then by an int key, yielding a float. The
		/// outer and inner dictionaries are separate objects, so either level may lack an entry.
		/// </summary>
		public Dictionary<AnimationEnum, Dictionary<int, float>> VerticalOffsetKeyframes;

        /// <summary>
        /// Holds a Move object directly rather than a name string, unlike the dash and guard-crush
        /// fields above it.
        /// </summary>
        public Move CounterMove;

		/// <summary>
		/// From here to BackDashSpeed the untagged values mix Fix and float. For example, DashSpeed
		/// is float while BackDashSpeed is Fix, so paired forward and back values do not share one
		/// numeric type.
		/// </summary>
		public Fix HitBoxCrouchedHeight;

		public Fix HitBoxGroundFrontWidth;

		public Fix HitBoxGroundHeight;

		public Fix HitBoxAirOffset;

		public float CrouchFramesLength;

		public float CrouchedFramesLength;

		public float CrouchTurnFramesLength;

		public Fix CrouchInteruptRatio;

		public Fix CrouchTurnInteruptRatio;

		public float DamagesForCounter;

		public float SmallJumpGravity;

		public float DashFrameLength;

		public float DashEndFrameLength;

		public float DashSpeed;

		public Fix BackDashSpeed;

		/// <summary>
		/// These four ints cover grab moves by direction (front or back) and by ground versus air.
		/// Their default of 0 cannot be told apart from a real id of 0.
		/// </summary>
		public int _grabFrontMoveId;

		public int _grabBackMoveId;

		public int _grabAirFrontMoveId;

		public int _grabAirBackMoveId;

		/// <summary>
		/// Each Event pairs an optional condition with an optional action. Both are marked
		/// CanBeNull, so an Event may carry either, both or neither, and once is false unless set.
		/// </summary>
		public sealed class Event {

			[Tag(1, extended: true), CanBeNull]
			public Gameplay.FunctionData condition;
			[Tag(2, extended: true), CanBeNull]
			public Gameplay.FunctionData action;
			[Tag(3, extended: true)]
			public bool once;
		}

		/// <summary>
		/// Tag numbers here are 1, 2, 4 and 7. The gaps are unused numbers within this class, and a
		/// new field should not land on one already taken.
		/// </summary>
		public sealed class AiAvoidTargetFromDepth {

			/// <summary>
			/// Together with detectionMax this gives two FixVec2 corners. Nothing in the type
			/// orders them, so min is not guaranteed to be below max.
			/// </summary>
			[Tag(1, extended: true)]
			public FixVec2 detectionMin;
			[Tag(2, extended: true)]
			public FixVec2 detectionMax;
			[Tag(4, extended: true)]
			public Fix moveAwaySpeedFactor;
			[Tag(7, extended: true), CanBeNull]
			public Gameplay.BtNodeData blockedByCollisionAi;
		}

		public sealed partial class Hit
		{
			/// <summary>
			/// The untagged fields at the top of Hit sit beside the tagged data below and have no
			/// initializers. Bools read false and numbers read zero until something assigns them.
			/// </summary>
			public Gameplay.HitTypeEnum HitType;

			public float PlaneShiftForce;

			public bool BringToPlane;

			public bool DoNotBringBackToPlane;

			public bool AnimForward;

			public bool FuryHit;

			public bool UltraFuryHit;

			public bool EffectOnTheBottomOfTheCharacter;

			public bool EffectOnTheCharacter;

			public bool _IsImbloquable;

			public bool TriggerInvincibilityOnGround;

			public float TeleportTargetOffsetY;

			public Fix TeleportTargetDistanceX;

			/// <summary>
			/// Plays the associated feedback.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void play_feedback(Gameplay.PhysicalObjectBase source, Gameplay.PhysicalObjectBase target, float value, Vector3 position)
            {

            }

			/// <summary>
			/// Tag numbers are scoped per class: Hit uses 1 for damages while CharacterData uses 1
			/// for spriteDataRef. Within Hit the numbers run up to 68 with no repeats.
			/// </summary>
			[Tag(1, extended: true)]
			public Fix damages;
			[Tag(43, "damages players override", extended: true), Tooltip("If >= 0, will do these damages on players.")]
			public Fix damagesOverrideOnPlayers;
			[Tag(56, extended: true)]
			public bool applyPlayersAirHitMultiplier;
			[Tag(2, "horizontal speed", extended: true)]
			public Fix horizontalForce;
			/// <summary>
			/// Worked case for "&lt; -999": a value of -1000 selects the default, while -999 itself
			/// does not, because -999 is not less than -999. overrideBackToWallPushBackVelocity
			/// uses the same threshold.
			/// </summary>
			[Tag(20, "juggle horizontal speed", extended: true), Tooltip("default if < -999")]
			public Fix juggleHorizontalSpeed;
			[Tag(13, "exterior horizontal speed", extended: true)]
			public bool exteriorHorizontalForce;
			[Tag(3, "vertical speed", extended: true)]
			public Fix verticalForce;
			/// <summary>
			/// The threshold is strict: -101 falls back to vertical speed, while -100 is used as an
			/// actual air vertical speed.
			/// </summary>
			[Tag(62, "air vertical speed", extended: true), Tooltip("If < -100, vertical speed is applied\nIf character is KO, juggle vertical speed is applied.")]
			public Fix airVerticalSpeed;
			[Tag(15, "juggle vertical speed", extended: true)]
			public Fix juggleVerticalSpeed;
			[Tag(44, "juggle vertical speed enabled", extended: true)]
			public bool juggleVerticalSpeedEnabled;
			[Tag(41, extended: true)]
			public bool knockOutIfVerticalSpeed;
			[Tag(4, "freeze duration", extended: true)]
			public int hitFreezeDuration;
			/// <summary>
			/// Because only values below 0 mean "default", 0 is a real override that sets a zero
			/// self-freeze. Use -1 to keep the default.
			/// </summary>
			[Tag(28, "override self freeze duration", extended: true), Tooltip("default if < 0")]
			public int overrideSelfHitFreezeDuration;
			[Tag(5, "stun duration", extended: true)]
			public int hitStun;
			[Tag(6, extended: true)]
			public HitAnimationEnum animation;
			[Tag(27, "self set speed", extended: true), Drag(0.01f, 0, 0, 1.0f), Tooltip("Is not 0, set the speed of the character that did the move.")]
			public FixVec2 selfSetSpeed;
			[Tag(24, extended: true)]
			public Fix overrideHitBoxHalfDepth;
			[Tag(33, "offset z", extended: true)]
			public Fix hitBoxOffset;
			[Tag(9, "turn target character so it flies back", extended: true)]
			public bool turnCharacterBackToSpeed;
			[Tag(10, "can hit multiple times", extended: true)]
			public bool canHitMultipleTimes;
			[Tag(16, "recover banked life", extended: true)]
			public bool recoverBankedLife;
			/// <summary>
			/// Same "&lt; -999" rule as juggleHorizontalSpeed, stated in the label rather than in a
			/// tooltip.
			/// </summary>
			[Tag(18, "back to wall push back (default if < -999)", extended: true)]
			public Fix overrideBackToWallPushBackVelocity;
			[Tag(19, extended: true)]
			public bool hitCharactersInTheSameTeam;
			[Tag(38, extended: true)]
			public bool playerFriendlyFire;
			[Tag(23, extended: true)]
			public Fix staminaModifier;
			[Tag(32, extended: true)]
			public Fix gravityMultiplier;
			[Tag(31, "down when no life or stand infinite prevent", extended: true), Tooltip(
@"WARNING: setting this to false can create infinite combos.
Only put it on hits that are in an auto combo that send the character in air at the end.")]
			public bool sendInAirWhenNoLife;
			[Tag(21, extended: true)]
			public AssetRef_s<FeedbackData> feedbackDataRef;
			[Tag(54, extended: true), WwiseEvent]
			public string overrideSoundEvent;
			[Tag(55, extended: true)]
			public string audioSwitch;
			[Tag(30, extended: true)]
			public float particlesRotation;
			[Tag(34, extended: true)]
			public Fix damageOnWeapon;
			[Tag(35, extended: true)]
			public bool verticalSpeedIgnoreCharacterMultiplier;
			[Tag(36, extended: true)]
			public bool canHitGrabbedCharacters;
			[Tag(37, extended: true)]
			public bool ignoresInvincibleAndSuperArmor;
			[Tag(63, extended: true)]
			public bool canBeParried;
			[Tag(51, extended: true)]
			public bool hitOnGroundOnce;
			[Tag(39, extended: true)]
			public string grabToMove;
			[Tag(52, extended: true)]
			public AssetRef_s<FeedbackData> grabToMoveOnSourceFeedback;
			[Tag(45, extended: true)]
			public bool grabToMoveTeleportToGround;
			[Tag(46, extended: true)]
			public bool grabToMoveOnlyTeleportTargetCharacter;
			[Tag(57, extended: true)]
			public bool grabToMoveAirGrabTeleportSourceToGround;
			[Tag(58, extended: true)]
			public string grabToMoveBackOverride;
			[Tag(60, extended: true)]
			public bool grabToMoveResetSpeed;
			[Tag(61, extended: true)]
			public bool grabToMoveValidWhenSuperArmorCanBeGrabbed;
			/// <summary>
			/// One of three places where a Hit holds another Hit, together with bodyHit and
			/// touchGroundHit. Each is CanBeNull, so code walking a hit's nested hits must stop at
			/// null branches.
			/// </summary>
			[Tag(50, extended: true), CanBeNull]
			public Hit grabToMoveSuperArmorHit;
			[Tag(47, extended: true)]
			public bool makesTargetTemporarilyInvincibleToProjectiles;
			[Tag(40, extended: true)]
			public int weaponHitId;
			[Tag(42, extended: true)]
			public bool weaponModifiesHitBox;
			[Tag(7, extended: true)]
			public int bounceCount;
			[Tag(17, extended: true), Tooltip("Each slam replaces one bounce. Slams bounce higher, and the character can be hit while slaming.")]
			public int slamCount;
			[Tag(53, extended: true)]
			public int noQuickRecoverCounter;
			[Tag(59, extended: true)]
			public bool canHitACharacterInAir;
			/// <summary>
			/// Stored as a separate int from bodyHit. The count and the presence of a nested
			/// bodyHit are set independently in an asset.
			/// </summary>
			[Tag(11, "body hit count", extended: true)]
			public int bodyHitCount;
			[Tag(12, "body hit", extended: true), CanBeNull]
			public Hit bodyHit;
			[Tag(25, "touch ground hit", extended: true), CanBeNull]
			public Hit touchGroundHit;
			/// <summary>
			/// WallBounce_s is a struct, so every Hit has one even if never edited. Its default
			/// freeze is 0, which the freeze tooltip reads as "no wall bounce", so an unedited hit
			/// does not wall-bounce.
			/// </summary>
			[Tag(29, "wall bounce", extended: true)]
			public WallBounce_s wallBounce;
			[Tag(65, extended: true), Tooltip("For characters that can't use tasers (zan/roo/shiva).\nThey'll need at east one move with that kind of hit.")]
			public bool canActivateBonusLevels;
			[Tag(66, extended: true), Tooltip("False for things like Max's rolling grab or other grabToMove.")]
			public bool canHitDestroyables;
			[Tag(67, extended: true)]
			public bool canBreakWeapon;
			[Tag(68, extended: true)]
			public Fix weaponDamageMultiplier;
		}

		/// <summary>
		/// Def inition of a link from a move to an other move.
		/// </summary>
		public sealed class Link : INamed {

			/// <summary>
			/// Untagged backing field. The tagged Name property below is the member that carries
			/// the tag.
			/// </summary>
			public string moveName;

			/// <summary>
			/// A Move reference kept next to the name string. The two fields are independent.
			/// </summary>
			public Move _move;

			/// <summary>
			/// The setter writes only moveName and leaves _move as it was, so after a rename _move
			/// can still refer to the previous target.
			/// </summary>
			[Tag(1, "move name", extended: true)]
			public string Name { get => moveName; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { moveName = value; } }

			[Tag(2, "link condition", extended: true)]
			public Gameplay.MoveConditionEnum linkCondition;
			[Tag(3, "command", extended: true)]
			public Gameplay.MoveCommandEnum command;
			/// <summary>
			/// firstFrame and lastFrame are both Fix, bounding a window on the move. Nothing here
			/// requires firstFrame &lt;= lastFrame.
			/// </summary>
			[Tag(4, "first frame", extended: true)]
			public Fix firstFrame;
			[Tag(5, "last frame", extended: true)]
			public Fix lastFrame;
			[Tag(6, "must hit before", extended: true)]
			public bool mustHitBefore;
			[Tag(7, "min grab move count", extended: true)]
			public int minGrabMoveCount;
			[Tag(8, extended: true)]
			public FixVec2 jumpSpeed;
			[Tag(10, extended: true)]
			public Fix jumpHeight;
			[Tag(9, extended: true)]
			public bool turn;
			/// <summary>
			/// With no value set, this is none, the enum's first member (value 0). Only fat or ally
			/// add a grabbed-character requirement.
			/// </summary>
			[Tag(11, extended: true), Tooltip(
@"Unlike FAT, ALLY also fails if there's no one currently grabbed
because we want to fallback with FAT, but not with ALLY.")]
			public GrabbedCharacterConditionEnum grabbedCharacterCondition;
			/// <summary>
			/// Read as a pair with aiPhaseId; Move carries the same pair at tags 42 and 43.
			/// </summary>
			[Tag(12, extended: true)]
			public ComparisonEnum aiPhaseComparison;
			[Tag(13, extended: true)]
			public int aiPhaseId;
			[Tag(14, extended: true), CanBeNull]
			public Gameplay.FunctionData test;

			/// <summary>
			/// Release, Hold and AiPercentage are untagged, unlike the link data above them.
			/// </summary>
			public Gameplay.MoveConditionEnum Release;

			public int Hold;

			public int AiPercentage;
		}

		/// <summary>
		/// Definition of a move available to a player.
		/// </summary>
		public sealed class Move : INamed {

			/// <summary>
			/// Untagged backing field for the tagged Name property. The setter writes only this
			/// field.
			/// </summary>
			public string name;

			public Fix InteruptStartFrame;

			public bool AutomaticAirCombo;

			public bool hitsAreUltraFuryHitsIfIsFury;

			public bool FallWhenOnGround;

			public Fix StaminaCost;

			public bool SetStaminaToZero;

			public bool IsLauncher;

			/// <summary>
			/// An untagged int that defaults to 0, the same value as the first array index, so an
			/// unassigned _index looks like a real first position.
			/// </summary>
			public int _index;

			public float AiHeight;

			public Fix AiMinStamina;


			[Tag(1, extended: true), YamlPreviousName("name")]
			public string Name { get => name; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { name = value; } }

			[Tag(2, extended: true)]
			public Gameplay.MoveConditionEnum startCondition;
			[Tag(3, extended: true)]
			public Gameplay.StanceEnum startStance;
			[Tag(4, extended: true)]
			public Gameplay.MoveCommandEnum command;
			[Tag(5, extended: true)]
			public string overrideAnimationName;
			/// <summary>
			/// Tag numbers in Move are not in declaration order and reach 69
			/// (grabTargetIsUltraInvincible). A new tagged member needs an unused number within
			/// Move.
			/// </summary>
			[Tag(8, "ai weight", extended: true)]
			public int aiWeight;
			[Tag(49, extended: true)]
			public bool aiCanBeFirst;
			[Tag(24, extended: true)]
			public bool aiNotConsideredAnAttack;
			[Tag(28, extended: true), Tooltip("Distance used in the Move toward target behavior.\nRepresents the separating distance between the extremities of the two hurt boxes.")]
			public Fix aiDistanceToTarget;
			[Tag(50, extended: true)]
			public Fix aiMoveTowardTargetSpeedFactor;
			[Tag(32, extended: true)]
			public int aiWaitBeforeAttackDuration;
			[Tag(29, extended: true)]
			public int aiWaitBeforAttackRandomDuration;
			[Tag(33, extended: true)]
			public Fix aiWaitBeforeAttackSpeedFactor;
			[Tag(30, extended: true)]
			public Fix aiDetectorHalfDepth;
			[Tag(36, extended: true)]
			public int aiCooldown;
			[Tag(46, extended: true)]
			public bool aiCooldownSetAtStart;
			[Tag(47, extended: true)]
			public bool aiCooldownDecreaseOnlyWhenNoWeapon;
			[Tag(42, extended: true)]
			public ComparisonEnum aiPhaseComparison;
			[Tag(43, extended: true)]
			public int aiPhaseId;
			[Tag(12, "landing continue", extended: true)]
			public bool continueUponLanding;
			/// <summary>
			/// Names the next move by string, so it must match that move's Name exactly, as with
			/// Link.Name.
			/// </summary>
			[Tag(13, "landing move name", extended: true)]
			public string moveNameToStartWhenLanding;
			[Tag(14, "can be linked after any hit", extended: true)]
			public bool canBeLinkedAfterAnyHit;
			[Tag(15, "can not be interupted", extended: true)]
			public bool cannotBeInterupted;
			[Tag(16, "can be linked with itself", extended: true)]
			public bool canBeLinkedWithItself;
			[Tag(9, "effect before last hit", extended: true)]
			public AssetRef_s<FeedbackData> effectBeforeLastHit;
			[Tag(18, "effect after last hit", extended: true)]
			public AssetRef_s<FeedbackData> effectAfterLastHit;
			[Tag(17, "tag for self link test", extended: true)]
			public string tagForSelfLinkTest;
			[Tag(19, "super armor", extended: true)]
			public Gameplay.SuperArmorEnum superArmor;
			[Tag(64, extended: true)]
			public bool superArmorEffect;
			[Tag(34, "super armor can be grabbed", extended: true)]
			public bool superArmorCanBeGrabbed;
			[Tag(35, extended: true)]
			public Fix superArmorDamageMultiplier;
			[Tag(48, extended: true), YamlPreviousName("superArmorTurnWhenHit"), Tooltip(
@"turn when hit + block feedback")]
			public bool superArmorIsBlock;
			[Tag(20, "end of move frame", extended: true)]
			public Fix endOfMoveFrame;
			[Tag(21, "life cost", extended: true)]
			public Fix lifeCost;
			[Tag(22, "weapon type", extended: true)]
			public Gameplay.WeaponTypeEnum weaponType;
			[Tag(23, extended: true)]
			public bool alwaysConsiderThatTheMoveHasHit;
			[Tag(68, extended: true)]
			public bool blockedByHoles;
			[Tag(25, extended: true), Tooltip("Also makes the move blocked by holes.")]
			public bool isGrab;
			[Tag(52, extended: true)]
			public int grabInterruptWhenNoTargetMaxFrame;
			[Tag(53, extended: true)]
			public bool grabCanWalk;
			/// <summary>
			/// Fix, like the other cost values; starCost below is a separate int cost.
			/// </summary>
			[Tag(26, extended: true), Tooltip("0: pas besoin de fury. 1 : le max de fury")]
			public Fix furyCostCoef;
			[Tag(27, "is fury (star move)", extended: true), Tooltip(
@"If a move is fury (star move):
. It can interrupt any move that is not fury.
. Its hits do not give fury.
")]
			public bool isFury;
			[Tag(31, extended: true)]
			public int starCost;
			[Tag(37, extended: true)]
			public int stanceId;
			[Tag(38, extended: true)]
			public FixVec2 controlSpeed;
			[Tag(61, extended: true)]
			public Fix controlOffsetX;
			[Tag(56, extended: true)]
			public bool controlDirection;
			[Tag(54, extended: true)]
			public Gameplay.CharacterMoveAutoMoveEnum autoMoveType;
			[Tag(39, extended: true)]
			public Fix minimumHeight;
			/// <summary>
			/// Only negative values disable struggling. Worked case: 0 is not "no struggle", it
			/// means a minimum hold time of zero before the other character can struggle, and -1 is
			/// what turns struggling off.
			/// </summary>
			[Tag(40, extended: true), Tooltip(
@"If < 0 : can not be struggled.
Else, it is the minimum time the other character will be held before he will be able to struggle.")]
			public int grabStruggleMinTime;
			[Tag(41, extended: true)]
			public int grabStruggleInputCount;			
			[Tag(44, extended: true), CanBeNull]
			public Gameplay.FunctionData isValid;
			[Tag(45, extended: true)]
			public bool grabTargetIsInvincible;
			[Tag(69, extended: true)]
			public bool grabTargetIsUltraInvincible;
			[Tag(51, extended: true)]
			public bool bounceOnBackground;
			[Tag(55, extended: true)]
			public Fix canBeInterruptedByAnyMoveAfterFrame;
			[Tag(57, extended: true)]
			public bool onlyWhenStaminaFull;
			[Tag(58, extended: true)]
			public bool slidesAgainstBackground;
			[Tag(59, extended: true)]
			public bool airControlActivated;
			[Tag(60, extended: true)]
			public Fix maxDistanceFromFrontWall;
			[Tag(62, "reset super armor and can not be grabbed timer on end", extended: true)]
			public bool resetSuperArmorTimerOnEnd;
			[Tag(63, extended: true)]
			public Fix additionalDoGrabBoxInFront;
			[Tag(65, extended: true)]
			public Gameplay.MoveTypeEnum overrideType;
			/// <summary>
			/// ReplaceMove_s entries are structs, so elements exist once the array does. Each
			/// condition inside may still be null.
			/// </summary>
			[Tag(66, "replace moves", extended: true)]
			public ReplaceMove_s[] replaceMoveArray;
			/// <summary>
			/// hitArray and linkArray hold class instances, so both the arrays and their elements
			/// can be null. Each Hit can in turn nest further Hit objects.
			/// </summary>
			[Tag(6, "hits", extended: true)]
			public Hit[] hitArray;
			[Tag(7, "links", extended: true)]
			public Link[] linkArray;
		}

		/// <summary>
		/// Members take implicit values none 0, fat 1, ally 2. A default or unset field reads as
		/// none, and inserting a member earlier would shift the values of those after it.
		/// </summary>
		public enum GrabbedCharacterConditionEnum
		{
			none,
			fat,
			ally
		}

		/// <summary>
		/// Implicit values run from high 0 to groundHit 4, and the trailing comma after groundHit
		/// is allowed by C#. A Hit whose animation is never set reads as high.
		/// </summary>
		public enum HitAnimationEnum
		{
			high,
			middle,
			airHit360,
			electrified,
			groundHit,
		}

		/// <summary>
		/// A default Phase_s has every field at zero. By the tooltips' "if not 0" rule, such a
		/// phase neither triggers on life nor changes walk speed or aiGrabBreakTime.
		/// </summary>
		public struct Phase_s
		{
			[Tag(1, extended: true)]
			[Tooltip("If not 0, set to this phase when the life percentage falls below the value.")]
			public Fix setWhenLifeLessThanPercentage;
			[Tag(2, extended: true)]
			[Tooltip("If not 0, set the walk speed in this phase.")]
			public FixVec2 walkSpeed;
			[Tag(3, extended: true)]
			[Tooltip("If not 0, set the aiGrabBreakTime in this phase.")]
			public int aiGrabBreakTime;
			[Tag(4, extended: true)]
			public AssetRef_s<FeedbackData> standWalkFeedback;
		}

		/// <summary>
		/// condition may be null, while moveName refers to a move by string in the same way as the
		/// other move-name fields.
		/// </summary>
		public struct ReplaceMove_s {

			[Tag(1, extended: true), CanBeNull]
			public Gameplay.FunctionData condition;
			[Tag(2, extended: true)]
			public string moveName;
		}

		/// <summary>
		/// none is value 0 and therefore the armor of any Stance_s whose armor is never set.
		/// </summary>
		public enum StanceArmorEnum
		{
			none,
			blockNoGrab
		}

		public partial struct Stance_s {
			/// <summary>
			/// Stance_s fields default to zero, so an unedited stance has animSetId 0 and armor
			/// none.
			/// </summary>
			[Tag(1, extended: true)]
			public int animSetId;
			[Tag(2, extended: true)]
			public FixVec2 walkSpeed;
			[Tag(3, extended: true)]
			public StanceArmorEnum armor;
			[Tag(4, extended: true)]
			public Fix additionalHurtBoxHalfWidth;
		}

		/// <summary>
		/// The freeze tooltip makes every value of 0 or below mean "no wall bounce". Worked case:
		/// freeze 1 enables a bounce, while 0 or -5 both disable it, whatever damages, speedY and
		/// speedXMultiplier hold.
		/// </summary>
		public struct WallBounce_s {
			[Tag(1, "freeze", extended: true), Tooltip("If <= 0, no wall bounce.")]
			public int freeze;
			[Tag(2, extended: true)]
			public Fix damages;
			[Tag(3, extended: true)]
			public Fix speedY;
			[Tag(4, extended: true)]
			public Fix speedXMultiplier;
		}
	}
}
