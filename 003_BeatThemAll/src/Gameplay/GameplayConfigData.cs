/*
 * Gathers the game's tunable gameplay values into one sealed class made only of public fields,
 * with no logic of its own. The values cover movement and physics, collision depths, camera
 * motion, hits and bounces, fury, quick recovery, combos, stamina, audio intensity, scoring, XP
 * and co-op. Every field carries a numeric Tag, and some also carry Drag, Tooltip, Obsolete or
 * CanBeNull. The empty constructor leaves every value at its type default. Most physical
 * quantities use Fix, while audio, score and XP tuning use float or int.
 */
using System;
using CommonLib;
using System.Runtime.CompilerServices;

namespace BeatThemAll.Gameplay;

[ProtoRoot(false)]
[EditableAsset("Gameplay Configuration", "", "")]
public sealed class GameplayConfigData
{
	/// <summary>
	/// No two fields share a Tag number, and the numbers follow neither declaration order nor a
	/// contiguous run: this field is 3 and the next is 2, while 1, 7, 10 and 11 appear nowhere in
	/// this class.
	/// </summary>
	[Tag(3)]
	public bool perspective3d;

	[Tag(2)]
	public int defaultTimeToSleepOnGroundBeforeAutoRevive;

	/// <summary>
	/// Marked Obsolete, so any code that reads or writes it compiles with a warning, yet it still
	/// holds tag 4 like any live field.
	/// </summary>
	[Obsolete]
	[Tag(4)]
	public bool freeZMovement;

	[Tag(5)]
	public bool crouch;

	[Tag(6)]
	public bool hiLowBlock;

	[Tag(8)]
	public Fix gravity;

	[Tag(93)]
	public Fix hitVerticalForceMultiplier;

	[Tag(9)]
	public bool counter;

	[Tag(12)]
	public bool collisionsBetweenCharacters;

	[Tag(14)]
	public bool block;

	[Tag(15)]
	public bool tech;

	/// <summary>
	/// Hurt box, ellipse, hit box and detection box each get their own default half depth, and
	/// players get a separate hit box value under tag 141 instead of sharing
	/// defaultHitBoxHalfDepth.
	/// </summary>
	[Tag(20)]
	public Fix defaultCharacterHurtBoxHalfDepth;

	[Tag(73)]
	public Fix defaultCharacterHutBoxHalfDepthWhenKoInAir;

	[Tag(21)]
	public Fix defaultCharacterEllipseDepthRadius;

	[Tag(22)]
	public Fix defaultHitBoxHalfDepth;

	[Tag(141)]
	public Fix defaultHitBoxHalfDepthForPlayers;

	[Tag(23)]
	public Fix defaultDetectionBoxHalfDepth;

	[Tag(27)]
	public bool defaultFriendlyFire;

	[Tag(31)]
	public Fix runStartSpeed;

	[Tag(32)]
	public Fix runAcceleration;

	[Tag(34)]
	public Fix characterGroundFriction;

	[Tag(35)]
	public bool superJump;

	[Tag(36)]
	public Fix superJumpSpeed;

	[Tag(41)]
	public Fix defaultJuggleVerticalSpeed;

	[Tag(42)]
	public Fix defaultGroundHitVerticalSpeed;

	[Tag(44)]
	public Fix characterExplosionLifeThreshold;

	[Tag(47)]
	public Fix parryExtraDamageMultiplier;

	[Tag(48)]
	public Fix bankedLifeRecoverFactor;

	[Tag(49)]
	public Fix distanceForHitZTeleport;

	[Tag(126)]
	public Fix cameraOffsetY;

	[Tag(127)]
	public Fix cameraOffsetMinX;

	[Tag(128)]
	public Fix cameraOffsetMaxX;

	[Tag(129)]
	public Fix cameraOffsetChangeSpeed;

	[Tag(130)]
	public Fix cameraOffsetChangeDamping;

	/// <summary>
	/// The four Drag arguments are float literals on a Fix field, and the acceleration and
	/// deceleration factors carry identical Drag arguments.
	/// </summary>
	[Tag(50)]
	[Drag(0.01f, 0.005f, 1f, 1f)]
	public Fix cameraAccelerationFactor;

	[Drag(0.01f, 0.005f, 1f, 1f)]
	[Tag(51)]
	public Fix cameraDecelerationFactor;

	[Tag(71)]
	[Drag(0.01f, 10f, 1f, 1f)]
	public Fix cameraMaxSpeed;

	[Tag(52)]
	[Drag(0.1f, 0f, 10f, 1f)]
	[YamlPreviousName("chainLength")]
	public FixVec2 cameraChainLength;

	[Tag(98)]
	public FixVec2 cameraMaxSpeedAccelerationZone;

	[Tag(99)]
	public Fix cameraMaxSpeedAccelerationFactor;

	[Tag(56)]
	public Fix backToWallPushBackVelocity;

	[Tag(92)]
	public Fix overrideBackToWallPushBackVelocityMultiplier;

	[Tag(57)]
	public Fix bounceHorizontalSpeedMultiplier;

	[Tag(58)]
	public Fix bounceHorizontalSpeedMax;

	[Tag(59)]
	public Fix landHorizontalSpeedMultiplier;

	[Tag(60)]
	public Fix landHorizontalSpeedMax;

	[Tag(62)]
	public Fix bounceSpeedMultiplier;

	[Tag(63)]
	public Fix bounceSpeedMax;

	[Tag(64)]
	public Fix slamSpeedMultiplier;

	[Tag(65)]
	public Fix slamSpeedMax;

	[Tag(66)]
	public bool alwaysSetHorizontalSpeedOnHits;

	[Tag(67)]
	public bool tradeHitsPlayersAdvantage;

	[Tag(68)]
	public Fix minAirHitInterruptHorizontalSpeed;

	/// <summary>
	/// CanBeNull, so code using respawnHit must allow for no hit being set, and the empty
	/// constructor assigns nothing here.
	/// </summary>
	[CanBeNull]
	[Tag(69)]
	public CharacterData.Hit respawnHit;

	[Tag(70)]
	public Fix playerFriendlyFireDamageFactor;

	[Tag(72)]
	public bool deadEnnemiesIgnoreWalls;

	[Tag(74)]
	public int timeToHoldBackToDegrab;

	[Tag(75)]
	public Fix furyMax;

	[Tag(76)]
	public Fix furyGainWhenDamageTakenCoef;

	[Tag(100)]
	public bool furyEnabled;

	/// <summary>
	/// Per the tooltip, any value below -999 turns this speed off, so -1000 disables it while -999
	/// or 0 remain real speeds.
	/// </summary>
	[Tag(80, "default juggle horizontal speed")]
	[Tooltip("Inactive if < -999", false)]
	public Fix defaultJuggleHorizontalSpeed;

	[Tag(86)]
	public int quickRecoverWindow;

	[Tag(87)]
	public int quickRecoverMashingPreventionWindow;

	[Tag(88)]
	public int quickRecoverInvincibilityDuration;

	[Tag(94)]
	public Fix wallBounceMinHeight;

	[Tag(95)]
	public Fix smallBounceHurtBoxHeightCoef;

	[Tag(101)]
	public Fix airKoDecelerationX;

	[Tag(102)]
	public int comboAdditionalDuration;

	[Tag(179)]
	public int comboLevelStartAdditionalDuration;

	[Tag(158)]
	public int comboCanBreakDuration;

	/// <summary>
	/// The constructor assigns no arrays, so this and every other array field is null, not empty,
	/// until something fills it.
	/// </summary>
	[Tag(103, "combo bonuses")]
	public ComboBonus_s[] comboBonusArray;

	[Tag(104)]
	public int vaultJumpStunDuration;

	[Tag(105)]
	public Fix cameraBottomCollisionOffset;

	[Tag(106)]
	public Fix cameraTopCollisionOffset;

	[Tag(107)]
	public int maxTimeStandHitBeforeInfinitePrevention;

	[Tag(108)]
	public Fix staminaRegenerationPerFrame;

	[Tag(109)]
	public Fix staminaRegenerationPerFrameInGuard;

	[Tag(110)]
	public Fix guardStaminaLossReductionForPlayers;

	[Tag(111)]
	public Fix playersFallDamage;

	/// <summary>
	/// These audio-intensity thresholds and the score and XP fields that follow them are stored as
	/// float or int rather than Fix.
	/// </summary>
	[Tag(138)]
	public float minComboDamagesForAudioIntensityIncrease;

	[Tag(112)]
	public float maxComboDamagesForMaxAudioIntensity;

	[Tag(113)]
	public float remainingLifeForAudioDanger;

	[Tag(165)]
	[Tooltip("Only used for the 'points=new life' tuto.", false)]
	public int scoreForExtraContinueTraining;

	[Tag(114)]
	public float timeBonusPerFrameUnderPar;

	[Tag(115)]
	public int continueBonus;

	[Tag(116)]
	public int lifeBonus;

	[Tag(117)]
	public int starBonus;

	[Tag(145)]
	public int noDamageBonus;

	[Tag(147)]
	public float cRankCoef;

	[Tag(159)]
	public float cRankCoefSup;

	[Tag(119)]
	public float xpPerScorePoint;

	/// <summary>
	/// The tooltip names five ranks in the order D C B A S, but the int[] type itself puts no bound
	/// on how many entries the array holds.
	/// </summary>
	[Tag(120, "xp by new rank")]
	[Tooltip("D C B A S", false)]
	public int[] xpByNewRankArray;

	[Tag(121)]
	public int xpBonusForNewCharacterOrMultiplayer;

	[Tag(123)]
	public StoryHelp_s[] storyHelpArray;

	[Tag(125)]
	public Fix quickRecoverSpeedX;

	[Tag(131)]
	public int respawnInvincibilityDuration;

	[Tag(132)]
	public int parryHitFreeze;

	[Tag(133)]
	public int parryTargetHitFreeze;

	[Tag(134)]
	public FixVec2 standDieSpeed;

	[Tag(135)]
	public int untargettableAfterSpawnOrStandupDuration;

	[Tag(150)]
	public int untargettableAfterHitDuration;

	[Tag(137)]
	public int chargedAttackDuration;

	[Tag(139)]
	public Fix friendlyFireMaxHalfDepth;

	[Tag(140)]
	public Fix friendlyFireMaxDistanceX;

	[Tag(142)]
	public bool playersPushEachOther;

	/// <summary>
	/// Regular co-op and survival (tag 168) keep separate CoopConfig_s arrays of the same type, so
	/// changing one leaves the other as it was.
	/// </summary>
	[Tag(146)]
	public CoopConfig_s[] coopConfigByPlayerCount;

	[Tag(168)]
	public CoopConfig_s[] coopConfigSurvivalByPlayerCount;

	[Tag(143)]
	public CharacterData.WallBounce_s destroyableWallBounce;

	[Tag(144)]
	public CharacterData.Hit destroyableBodyHit;

	[Tag(148)]
	public int neutralJumpInvincibilityDuration;

	[Tag(149)]
	public Fix superArmorHitFreezeMultiplier;

	[Tag(151)]
	public DifficultySettings versusDifficultySettings;

	[Tag(152)]
	public int wallBounceLimit;

	[Tag(153)]
	public int decorZoneHitBounceLimit;

	/// <summary>
	/// Like respawnHit, this is marked CanBeNull, so readers must handle an unset scriptKillHit.
	/// </summary>
	[CanBeNull]
	[Tag(155)]
	public CharacterData.Hit scriptKillHit;

	[Tag(160)]
	public int inputBufferingDuration;

	[Tag(161)]
	public Fix specialHitStunBreakLifeCostMultiplierAdd;

	[Tag(162)]
	public Fix bodyHitHitBoxExtendDown;

	[Tag(163)]
	public Fix playersAirHitMultiplier;

	[Tag(164)]
	public int spawnStaticInvincibleDuration;

	[Tag(169)]
	public int spawnStaticInvincibleBossDuration;

	[Tag(166)]
	public Fix constantForceGroundSpeed;

	[Tag(167)]
	public Fix constantForceAirAcceleration;

	[Tag(170)]
	public DifficultySettings alliesSettings;

	[Tag(171)]
	public Fix bodyHitHorizontalSpeedReduction;

	[Drag(0.01f, 0.1f, 1f, 1f)]
	[Tag(172)]
	public Fix interPlayerCollisionScaleFactor;

	[Tag(173)]
	[Drag(0.01f, 0f, 1f, 1f)]
	public Fix interPlayerCollisionSoftness;

	[Tag(174)]
	[Drag(0.01f, 0f, 1f, 1f)]
	public Fix interPlayerCollisionRestitutionWhenNotMoving;

	/// <summary>
	/// True selects visually correct ellipse collision, and false, per the tooltip, selects
	/// world-correct collision.
	/// </summary>
	[Tag(175)]
	[Tooltip("Otherwise it's world-correct", false)]
	public bool ellipseCollisionVisuallyCorrect;

	[Tag(176)]
	[Tooltip("Either Attack, SpecialAttack, PickupThrow", false)]
	public BeatThemAll.MetaGame.ActionEnum allyGrabMaintainButton;

	[Tooltip("in frames", false)]
	[Tag(177)]
	public int allyGrabMaintainDuration;

	[Drag(0.01f, 0.1f, 1f, 1f)]
	[Tag(178)]
	public Fix allyThrowGrativyCoef;

	[Tag(180)]
	[Drag(0.01f, 0f, 2f, 1f)]
	public Fix ironWillSpeedBonus;

	[Tag(181)]
	[Drag(0.01f, 0f, 2f, 1f)]
	public Fix ironWillDamageBonus;

	[Tag(182)]
	public int canNotDropAfterCatchPickupDuration;

	/// <summary>
	/// The empty body leaves every bool false, every number zero and every array null. NoInlining
	/// only stops calls to this constructor from being inlined.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public GameplayConfigData()
	{
	}
}
