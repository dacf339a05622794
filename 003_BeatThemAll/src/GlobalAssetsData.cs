/*
 * Holds references to the assets the game treats as global: localization data, sprites, textures,
 * sound bank names, GUI screens and overlays, button prompt sprites, fonts and feedback effects.
 * The class has no methods, so everything here is data that is set and read from outside it. The
 * EditableAsset attribute labels it "Global Assets". Every field except Fonts carries a numeric
 * Tag. The tags skip numbers and do not follow declaration order, so a field's position says
 * nothing about its tag.
 */
using BeatThemAll.Gameplay;
using CommonLib;

namespace BeatThemAll
{
	[ProtoRoot(false)]
	[EditableAsset("Global Assets", "", "")]
	public sealed class GlobalAssetsData
	{
		#region Fields
		/// <summary>
		/// Tags are not declared in order (56 here, with 7 and 5 further down), and no tag value
		/// appears twice in the class. To keep it that way, a new field needs a number not already
		/// used anywhere here, including the 900 block and the 1000-plus range.
		/// </summary>
		[Tag(56)]
		public AssetRef_s<LocalizationData> localization;
		/// <summary>
		/// policeAttackSor1 and policeAttackHd are the only fields marked NoAssetLoadingDependency;
		/// every other reference in the class lacks that marking.
		/// </summary>
		[Tag(60)]
		[NoAssetLoadingDependency]
		public AssetRef_s<AnimatedSpriteData> policeAttackSor1;
		[Tag(61)]
		[NoAssetLoadingDependency]
		public AssetRef_s<AnimatedSpriteData> policeAttackHd;
		[Tag(157)]
		public AssetRef_s<AnimatedSpriteData> starSprite;
		[Tag(66)]
		public AssetRef_s<LevelObject> challengeFailedPoliceAttackTimeline;
		[Tag(72)]
		public AssetRef_s<BtNodeData> reinforcementStartingAi;
		/// <summary>
		/// coreSoundBank and secondarySoundBank are the only string fields and the only ones marked
		/// WwiseBank. They hold bank names as text rather than AssetRef_s references, so no asset
		/// type checks their values.
		/// </summary>
		[Tag(83)]
		[WwiseBank]
		public string coreSoundBank;
		[Tag(191)]
		[WwiseBank]
		public string secondarySoundBank;
		[Tag(172)]
		public AssetRef_s<DestroyableObjectData> bonusTv;
		[Tag(199)]
		public AssetRef_s<AnimatedSpriteData> bonusSprites;
		[Tag(212)]
		public AssetRef_s<AnimatedSpriteData> foodSpriteSmall;
		[Tag(213)]
		public AssetRef_s<AnimatedSpriteData> foodSpriteBig;
		/// <summary>
		/// blankTexture, survivalBg and guiTitleScreen further down are the references typed as
		/// TextureProxy rather than sprite or GUI data.
		/// </summary>
		[Tag(7)]
		public AssetRef_s<TextureProxy> blankTexture;
		[Tag(67)]
		public AssetRef_s<AnimatedSpriteData> shadowSprite;
		[Tag(189)]
		public AssetRef_s<TextureProxy> survivalBg;

		#region Screens
		/// <summary>
		/// Where a screen has a mobile variant, that variant is a separate field whose tag is the
		/// other field's tag plus 1000. For example, characterSelectionScreenGui is 38 and
		/// characterSelectionMobileScreenGui is 1038, and mainMenuScreenGui is 40 and
		/// mainMenuMobileScreenGui is 1040.
		/// </summary>
		[Tag(5)]
		public AssetRef_s<GuiNodeData> defaultMenuGui;
		[Tag(36)]
		public AssetRef_s<GuiNodeData> loadingScreenGui;
		[Tag(38)]
		public AssetRef_s<GuiNodeData> characterSelectionScreenGui;
		[Tag(1038)]
		public AssetRef_s<GuiNodeData> characterSelectionMobileScreenGui;
		[Tag(40)]
		public AssetRef_s<GuiNodeData> mainMenuScreenGui;
		[Tag(1040)]
		public AssetRef_s<GuiNodeData> mainMenuMobileScreenGui;
		[Tag(42)]
		public AssetRef_s<GuiNodeData> stageStartScreenGui;
		[Tag(43)]
		public AssetRef_s<GuiNodeData> campaignEndScreenGui;
		[Tag(46)]
		public AssetRef_s<GuiNodeData> messageBoxScreenGui;
		[Tag(1046)]
		public AssetRef_s<GuiNodeData> mobileMessageBoxScreenGui;
		[Tag(73)]
		public AssetRef_s<GuiNodeData> infoBoxGui;
		[Tag(48)]
		public AssetRef_s<GuiNodeData> objectiveCompleteScreenGui;
		[Tag(51)]
		public AssetRef_s<GuiNodeData> simplePauseMenuScreenGui;
		[Tag(128)]
		public AssetRef_s<GuiNodeData> gameOverScreenGui;
		[Tag(1128)]
		public AssetRef_s<GuiNodeData> mobileGameOverScreenGui;
		[Tag(75)]
		public AssetRef_s<GuiNodeData> gameOverInGameGui;
		[Tag(52)]
		public AssetRef_s<GuiNodeData> playerCountScreenGui;
		[Tag(55)]
		public AssetRef_s<GuiNodeData> titleScreenGui;
		#endregion Screens

		#region GUI
		/// <summary>
		/// The plus-1000 pairing for mobile fields continues through this region, as with
		/// guiStageSelect 137 and guiMobileStageSelect 1137, or guiLobby 146 and guiMobileLobby
		/// 1146.
		/// </summary>
		[Tag(18)]
		public AssetRef_s<GuiNodeData> inGameHud;
		[Tag(203)]
		public AssetRef_s<GuiNodeData> survivalWarning;
		[Tag(84)]
		public AssetRef_s<GuiNodeData> loadingOverlay;
		[Tag(87)]
		public AssetRef_s<GuiNodeData> connectingOverlay;
		[Tag(94)]
		public AssetRef_s<GuiNodeData> guiDebugText;
		[Tag(129)]
		public AssetRef_s<GuiNodeData> guiMainSub;
		[Tag(1129)]
		public AssetRef_s<GuiNodeData> guiMobileMainSub;
		/// <summary>
		/// guiMobileDoubleSub 1130 and guiMobileSingleSub 1131 break the pairing. Tag 130 belongs
		/// to guiMainMenuBackground and tag 131 to a feedback further down, so neither has a
		/// non-mobile GUI partner.
		/// </summary>
		[Tag(1130)]
		public AssetRef_s<GuiNodeData> guiMobileDoubleSub;
		[Tag(1131)]
		public AssetRef_s<GuiNodeData> guiMobileSingleSub;
		[Tag(138)]
		public AssetRef_s<GuiNodeData> guiLanguage;
		[Tag(1138)]
		public AssetRef_s<GuiNodeData> guiMobileLanguage;
		[Tag(130)]
		public AssetRef_s<GuiNodeData> guiMainMenuBackground;
		[Tag(133)]
		public AssetRef_s<GuiNodeData> guiVideoSubTitles;
		[Tag(134)]
		public AssetRef_s<GuiNodeData> guiAdamUnlocked;
		[Tag(136)]
		public AssetRef_s<GuiNodeData> guiStageResult;
		[Tag(137)]
		public AssetRef_s<GuiNodeData> guiStageSelect;
		[Tag(1137)]
		public AssetRef_s<GuiNodeData> guiMobileStageSelect;
		[Tag(139)]
		public AssetRef_s<GuiNodeData> guiStory;
		[Tag(1139)]
		public AssetRef_s<GuiNodeData> guiMobileStory;
		[Tag(143)]
		public AssetRef_s<GuiNodeData> guiDifficultyPopup;
		[Tag(1143)]
		public AssetRef_s<GuiNodeData> guiDifficultyMobilePopup;
		[Tag(140)]
		public AssetRef_s<GuiNodeData> guiGammaTest;
		[Tag(141)]
		public AssetRef_s<GuiNodeData> guiStageStartOverlay;
		[Tag(142)]
		public AssetRef_s<GuiNodeData> guiLeaderboards;
		[Tag(144)]
		public AssetRef_s<GuiNodeData> guiControlsConfig;
		[Tag(1144)]
		public AssetRef_s<GuiNodeData> guiMobileControlsConfig;
		[Tag(162)]
		public AssetRef_s<GuiNodeData> guiKeyboardConfig;
		/// <summary>
		/// guiTouchPadConfig takes 1162, matching guiKeyboardConfig at 162 instead of a field with
		/// a mobile name.
		/// </summary>
		[Tag(1162)]
		public AssetRef_s<GuiNodeData> guiTouchPadConfig;
		[Tag(146)]
		public AssetRef_s<GuiNodeData> guiLobby;
		[Tag(1146)]
		public AssetRef_s<GuiNodeData> guiMobileLobby;
		[Tag(147)]
		public AssetRef_s<GuiNodeData> guiLobbyFilter;
		[Tag(1147)]
		public AssetRef_s<GuiNodeData> guiMobileLobbyFilter;
		[Tag(148)]
		public AssetRef_s<GuiNodeData> guiOptionFood;
		[Tag(1148)]
		public AssetRef_s<GuiNodeData> guiMobileOptionFood;
		/// <summary>
		/// This and the other array fields have no initializer, so they stay null until assigned.
		/// Code reading them has to cope with null as well as empty or short arrays, since nothing
		/// here fixes a length.
		/// </summary>
		[Tag(149)]
		public AssetRef_s<GuiNodeData>[] guiHowToPlay;
		[Tag(150)]
		public AssetRef_s<GuiNodeData> guiBattle;
		[Tag(151)]
		public AssetRef_s<GuiNodeData> guiBattleTeam;
		[Tag(152)]
		public AssetRef_s<GuiNodeData> guiSkipCutscene;
		[Tag(156)]
		public AssetRef_s<GuiNodeData> guiBioViewer;
		[Tag(158)]
		public AssetRef_s<GuiNodeData> guiMainArcadeDifficulty;
		[Tag(1158)]
		public AssetRef_s<GuiNodeData> guiMobileMainArcadeDifficulty;
		[Tag(159)]
		public AssetRef_s<GuiNodeData> guiCredits;
		[Tag(1159)]
		public AssetRef_s<GuiNodeData> guiMobileCredits;
		[Tag(160)]
		public AssetRef_s<GuiNodeData> guiArtViewer;
		[Tag(165)]
		public AssetRef_s<GuiNodeData> guiFpsCounter;
		[Tag(170)]
		public AssetRef_s<GuiNodeData> guiTraining;
		[Tag(1170)]
		public AssetRef_s<GuiNodeData> guiMobileTraining;
		[Tag(173)]
		public AssetRef_s<GuiNodeData> guiEnemySelect;
		[Tag(1173)]
		public AssetRef_s<GuiNodeData> guiMobileEnemySelect;
		[Tag(187)]
		public AssetRef_s<GuiNodeData> guiDlcPurchase;
		[Tag(188)]
		public AssetRef_s<GuiNodeData> guiSurvival;
		[Tag(1188)]
		public AssetRef_s<GuiNodeData> guiMobileSurvival;
		[Tag(216)]
		public AssetRef_s<GuiNodeData> guiSurvivalCustom;
		[Tag(1216)]
		public AssetRef_s<GuiNodeData> guiMobileSurvivalCustom;
		[Tag(193)]
		public AssetRef_s<GuiNodeData> guiSurvivalIntro;
		[Tag(1193)]
		public AssetRef_s<GuiNodeData> guiMobileSurvivalIntro;
		[Tag(196)]
		public AssetRef_s<GuiNodeData> guiSurvivalResults;
		[Tag(198)]
		public AssetRef_s<GuiNodeData> guiSurvivalUnlocks;
		[Tag(1198)]
		public AssetRef_s<GuiNodeData> guiMobileSurvivalUnlocks;
		[Tag(207)]
		public AssetRef_s<GuiNodeData> guiSurvivalNewEnemies;
		[Tag(1207)]
		public AssetRef_s<GuiNodeData> guiMobileSurvivalNewEnemies;
		[Tag(215)]
		public AssetRef_s<GuiNodeData> guiPauseMenu;
		[Tag(221)]
		public AssetRef_s<GuiNodeData> borderFillers;
		/// <summary>
		/// guiRankArray, guiMovesArray, guiMovesMiniArray and guiTeamArray are sprite arrays.
		/// Nothing in this class says which index stands for which rank, move or team.
		/// </summary>
		[Tag(127)]
		public AssetRef_s<SpriteData>[] guiRankArray;
		[Tag(197)]
		public AssetRef_s<SpriteData>[] guiMovesArray;
		[Tag(205)]
		public AssetRef_s<SpriteData>[] guiMovesMiniArray;
		[Tag(200)]
		public AssetRef_s<SpriteData> guiCheckmark;
		[Tag(214)]
		public AssetRef_s<SpriteData>[] guiTeamArray;
		[Tag(202)]
		public AssetRef_s<TextureProxy> guiTitleScreen;
		/// <summary>
		/// Per-button prompt sprites are grouped by the xb, ns and ps prefixes. xb uses tags 95 to
		/// 103. ns uses 106 to 112, plus 122 for B and 123 for A. ps uses 113 to 121.
		/// </summary>
		[Tag(95)]
		public AssetRef_s<SpriteData> guiButton_xb_A;
		[Tag(96)]
		public AssetRef_s<SpriteData> guiButton_xb_B;
		[Tag(97)]
		public AssetRef_s<SpriteData> guiButton_xb_X;
		[Tag(98)]
		public AssetRef_s<SpriteData> guiButton_xb_Y;
		[Tag(99)]
		public AssetRef_s<SpriteData> guiButton_xb_RB;
		[Tag(100)]
		public AssetRef_s<SpriteData> guiButton_xb_LB;
		[Tag(101)]
		public AssetRef_s<SpriteData> guiButton_xb_RT;
		[Tag(102)]
		public AssetRef_s<SpriteData> guiButton_xb_LT;
		[Tag(103)]
		public AssetRef_s<SpriteData> guiButton_xb_Start;
		[Tag(122)]
		public AssetRef_s<SpriteData> guiButton_ns_B;
		[Tag(123)]
		public AssetRef_s<SpriteData> guiButton_ns_A;
		[Tag(106)]
		public AssetRef_s<SpriteData> guiButton_ns_Y;
		[Tag(107)]
		public AssetRef_s<SpriteData> guiButton_ns_X;
		[Tag(108)]
		public AssetRef_s<SpriteData> guiButton_ns_R;
		[Tag(109)]
		public AssetRef_s<SpriteData> guiButton_ns_L;
		[Tag(110)]
		public AssetRef_s<SpriteData> guiButton_ns_ZR;
		[Tag(111)]
		public AssetRef_s<SpriteData> guiButton_ns_ZL;
		[Tag(112)]
		public AssetRef_s<SpriteData> guiButton_ns_Plus;
		[Tag(113)]
		public AssetRef_s<SpriteData> guiButton_ps_Cross;
		[Tag(114)]
		public AssetRef_s<SpriteData> guiButton_ps_Circle;
		[Tag(115)]
		public AssetRef_s<SpriteData> guiButton_ps_Square;
		[Tag(116)]
		public AssetRef_s<SpriteData> guiButton_ps_Triangle;
		[Tag(117)]
		public AssetRef_s<SpriteData> guiButton_ps_R1;
		[Tag(118)]
		public AssetRef_s<SpriteData> guiButton_ps_L1;
		[Tag(119)]
		public AssetRef_s<SpriteData> guiButton_ps_R2;
		[Tag(120)]
		public AssetRef_s<SpriteData> guiButton_ps_L2;
		[Tag(121)]
		public AssetRef_s<SpriteData> guiButton_ps_Options;
		/// <summary>
		/// Touch prompts sit in their own 900 to 905 block, separate from the 1000-plus tags used
		/// for mobile GUI variants.
		/// </summary>
		[Tag(900)]
		public AssetRef_s<SpriteData> guiButton_touch_attack;
		[Tag(901)]
		public AssetRef_s<SpriteData> guiButton_touch_backAttack;
		[Tag(902)]
		public AssetRef_s<SpriteData> guiButton_touch_specialAttack;
		[Tag(903)]
		public AssetRef_s<SpriteData> guiButton_touch_starMove;
		[Tag(904)]
		public AssetRef_s<SpriteData> guiButton_touch_jump;
		[Tag(905)]
		public AssetRef_s<SpriteData> guiButton_touch_pickupThrow;
		/// <summary>
		/// The direction sprite tags (145, 194, 171, 195, 210) are scattered among other GUI tags,
		/// so they cannot be treated as one numeric range.
		/// </summary>
		[Tag(145)]
		public AssetRef_s<SpriteData> guiButton_left;
		[Tag(194)]
		public AssetRef_s<SpriteData> guiButton_right;
		[Tag(171)]
		public AssetRef_s<SpriteData> guiButton_up;
		[Tag(195)]
		public AssetRef_s<SpriteData> guiButton_down;
		[Tag(210)]
		public AssetRef_s<SpriteData> guiButton_downLeft;
		[Tag(174)]
		public AssetRef_s<SpriteData> guiButton_key;
		/// <summary>
		/// guiKeyFont is the single MetaFont with a tag; the MetaFont array below has none.
		/// </summary>
		[Tag(104)]
		public AssetRef_s<MetaFont> guiKeyFont;
		public AssetRef_s<MetaFont>[] Fonts;

		#endregion GUI

		#region Feedbacks
		/// <summary>
		/// Feedback references are split into thematic groups by blank lines. Tags are mostly
		/// consecutive within a group, but not always: launchedInAir is 69 while its neighbours run
		/// 19 to 22.
		/// </summary>
		[Tag(1)]
		public AssetRef_s<FeedbackData> freezeStartingEffect;
		[Tag(2)]
		public AssetRef_s<FeedbackData> freezeContinuousEffect;
		[Tag(3)]
		public AssetRef_s<FeedbackData> fullRageContinuousEffect;
		[Tag(4)]
		public AssetRef_s<FeedbackData> fullRageEffect;

		/// <summary>
		/// Body-hit and life feedbacks take tags 8 to 16 with no gaps. Tags 12 to 15 cover
		/// regaining, banking and losing banked life as separate fields.
		/// </summary>
		[Tag(8)]
		public AssetRef_s<FeedbackData> bodyHitFeedback;
		[Tag(9)]
		public AssetRef_s<FeedbackData> bodyHitFireFeedback;
		[Tag(10)]
		public AssetRef_s<FeedbackData> regainLifeFeedback;
		[Tag(11)]
		public AssetRef_s<FeedbackData> invincibleFeedback;
		[Tag(12)]
		public AssetRef_s<FeedbackData> regainBankedLifeFeedback;
		[Tag(13)]
		public AssetRef_s<FeedbackData> regainAllBankedLifeFeedback;
		[Tag(14)]
		public AssetRef_s<FeedbackData> loseBankedLifeFeedback;
		[Tag(15)]
		public AssetRef_s<FeedbackData> bankLifeFeedback;
		[Tag(16)]
		public AssetRef_s<FeedbackData> noLifeForSpecialFeedback;

		[Tag(19)]
		public AssetRef_s<FeedbackData> jump;
		[Tag(69)]
		public AssetRef_s<FeedbackData> launchedInAir;
		[Tag(20)]
		public AssetRef_s<FeedbackData> tradeHit;
		[Tag(21)]
		public AssetRef_s<FeedbackData> parry;
		[Tag(22)]
		public AssetRef_s<FeedbackData> land;

		/// <summary>
		/// Each bounce, slam and hit-ground event has a plain field and a Fat field, and the Fat
		/// one takes the next tag. For example, characterBounce is 26 and characterBounceFat is 27,
		/// and characterHitGround is 32 and characterHitGroundFat is 33.
		/// </summary>
		[Tag(26)]
		public AssetRef_s<FeedbackData> characterBounce;
		[Tag(27)]
		public AssetRef_s<FeedbackData> characterBounceFat;
		[Tag(28)]
		public AssetRef_s<FeedbackData> characterBounceBodyHit;
		[Tag(29)]
		public AssetRef_s<FeedbackData> characterBounceBodyHitFat;
		[Tag(30)]
		public AssetRef_s<FeedbackData> characterSlammed;
		[Tag(31)]
		public AssetRef_s<FeedbackData> characterSlammedFat;
		[Tag(32)]
		public AssetRef_s<FeedbackData> characterHitGround;
		[Tag(33)]
		public AssetRef_s<FeedbackData> characterHitGroundFat;
		[Tag(34)]
		public AssetRef_s<FeedbackData> quickRecover;

		[Tag(23)]
		public AssetRef_s<FeedbackData> startFromTitleScreen;
		[Tag(24)]
		public AssetRef_s<FeedbackData> cheatValidated;
		[Tag(68)]
		public AssetRef_s<FeedbackData> pickupFx;
		[Tag(70)]
		public AssetRef_s<FeedbackData> catchFx;

		/// <summary>
		/// The menu feedbacks menuChange, menuSelect, menuBack and menuPause hold the consecutive
		/// tags 77 to 80.
		/// </summary>
		[Tag(77)]
		public AssetRef_s<FeedbackData> menuChange;
		[Tag(78)]
		public AssetRef_s<FeedbackData> menuSelect;
		[Tag(79)]
		public AssetRef_s<FeedbackData> menuBack;
		[Tag(80)]
		public AssetRef_s<FeedbackData> menuPause;

		[Tag(81)]
		public AssetRef_s<FeedbackData> weaponHitGround;
		[Tag(82)]
		public AssetRef_s<FeedbackData> wallBounce;

		[Tag(85)]
		public AssetRef_s<FeedbackData> spawnInvincible;
		/// <summary>
		/// grenadeTimerFriend shares the grenade group but takes tag 161, far from grenadeTimer at
		/// 86.
		/// </summary>
		[Tag(86)]
		public AssetRef_s<FeedbackData> grenadeTimer;
		[Tag(161)]
		public AssetRef_s<FeedbackData> grenadeTimerFriend;

		[Tag(89)]
		public AssetRef_s<FeedbackData> grabStruggleRecover;
		[Tag(90)]
		public AssetRef_s<FeedbackData> grabStruggleRecoverBetweenCharacters;

		[Tag(91)]
		public AssetRef_s<FeedbackData> toxicCharacter;
		[Tag(92)]
		public AssetRef_s<FeedbackData> weaponAlmostBroken;

		[Tag(93)]
		public AssetRef_s<FeedbackData> masoHit;

		[Tag(105)]
		public AssetRef_s<FeedbackData> extraContinueFeedback;

		[Tag(124)]
		public AssetRef_s<FeedbackData> shallowWaterRippleFeedback;
		[Tag(125)]
		public AssetRef_s<FeedbackData> shallowWaterRippleStaticFeedback;
		[Tag(126)]
		public AssetRef_s<FeedbackData> weaponControlledFeedback;

		[Tag(131)]
		public AssetRef_s<FeedbackData> superArmorReceiveHitFeedback;
		[Tag(132)]
		public AssetRef_s<FeedbackData> chargedAttackChargedFeedback;
		[Tag(135)]
		public AssetRef_s<FeedbackData> grenadeUnPinFeedback;

		[Tag(153)]
		public AssetRef_s<FeedbackData> superArmorFeedback;

		/// <summary>
		/// The result-screen feedbacks are split across two tag pairs: menuResultRise and
		/// menuResultStep at 154 and 155, and menuResultRank and menuResultRankS at 163 and 164.
		/// </summary>
		[Tag(154)]
		public AssetRef_s<FeedbackData> menuResultRise;
		[Tag(155)]
		public AssetRef_s<FeedbackData> menuResultStep;
		[Tag(163)]
		public AssetRef_s<FeedbackData> menuResultRank;
		[Tag(164)]
		public AssetRef_s<FeedbackData> menuResultRankS;

		[Tag(166)]
		public AssetRef_s<FeedbackData> hitByBodyHit;

		[Tag(167)]
		public AssetRef_s<FeedbackData> bankLifeExFeedback;

		[Tag(168)]
		public AssetRef_s<FeedbackData> pickupAlmostBrokenContinuous;

		[Tag(169)]
		public AssetRef_s<FeedbackData> deadCharacter;

		/// <summary>
		/// Toxic, fire and electric each follow the same shape: an array of move feedbacks, then
		/// single fields for a held weapon and a thrown weapon. The toxic set uses 175 to 177, fire
		/// 178 to 180, and electric 181 to 183.
		/// </summary>
		[Tag(175)]
		public AssetRef_s<FeedbackData>[] moveToxic;
		[Tag(176)]
		public AssetRef_s<FeedbackData> weaponToxic;
		[Tag(177)]
		public AssetRef_s<FeedbackData> weaponThrownToxic;
		/// <summary>
		/// buffGetToxic is an array at tag 206, declared with the toxic group but numbered well
		/// after it.
		/// </summary>
		[Tag(206)]
		public AssetRef_s<FeedbackData>[] buffGetToxic;

		[Tag(178)]
		public AssetRef_s<FeedbackData>[] moveFire;
		[Tag(179)]
		public AssetRef_s<FeedbackData> weaponFire;
		[Tag(180)]
		public AssetRef_s<FeedbackData> weaponThrownFire;

		[Tag(181)]
		public AssetRef_s<FeedbackData>[] moveElectric;
		[Tag(182)]
		public AssetRef_s<FeedbackData> weaponElectric;
		[Tag(183)]
		public AssetRef_s<FeedbackData> weaponThrownElectric;
		/// <summary>
		/// buffElectrified and buffSetOnFire are arrays, while buffOnFire is a single reference, so
		/// the two are read differently.
		/// </summary>
		[Tag(184)]
		public AssetRef_s<FeedbackData>[] buffElectrified;
		[Tag(185)]
		public AssetRef_s<FeedbackData>[] buffSetOnFire;
		[Tag(186)]
		public AssetRef_s<FeedbackData> buffOnFire;

		[Tag(190)]
		public AssetRef_s<FeedbackData> survivalSpawnEnd;
		/// <summary>
		/// specialContinualInvincible at 192 and specialContinualInvincibleEnd at 211 form a start
		/// and end pair with non-adjacent tags.
		/// </summary>
		[Tag(192)]
		public AssetRef_s<FeedbackData> specialContinualInvincible;
		[Tag(211)]
		public AssetRef_s<FeedbackData> specialContinualInvincibleEnd;

		[Tag(201)]
		public AssetRef_s<FeedbackData> doubleBoss;
		[Tag(204)]
		public AssetRef_s<FeedbackData> survivalBossShake;

		[Tag(208)]
		public AssetRef_s<FeedbackData> allyShader;
		[Tag(209)]
		public AssetRef_s<FeedbackData> hitGroundAfterFallInHole;
		/// <summary>
		/// allyGrabFx at 217 and borderFillers at 221 hold the highest tags below the 900 touch
		/// block.
		/// </summary>
		[Tag(217)]
		public AssetRef_s<FeedbackData> allyGrabFx;
		#endregion Feedbacks
		#endregion Fields
	}
}
