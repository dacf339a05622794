/*
 * Holds the player's stored settings, along with the load and save steps that act on them. The
 * root object groups one GamePadConfig per entry of gamePadConfigArray, a single TouchPadConfig,
 * graphics switches in GfxConfig, training setup in TrainingConfig, and flat fields for display,
 * audio, HUD, online and store state. Code that only needs the five shared controller flags can
 * read them through ControllerConfig without knowing which input kind it holds. init runs once at
 * load: it either clears the config or rescales saved entries and then calls CheckConfig. save
 * runs detectBadValues before writing program.config. Each instance field carries a Tag number;
 * the static defaults carry none.
 */
using System;
using System.Runtime.CompilerServices;
using CommonLib;
using CommonLib.xna;
using Microsoft.Xna.Framework.Graphics;
using static CommonLib.GamePadDisplayTypeEnum;
using static CommonLib.UnityUtl;

namespace BeatThemAll.MetaGame
{
    [ProtoRoot]
    public sealed partial class Configuration
    {
        /// <summary>
        /// Common view of the five option flags that the pad and touch configs share. It holds no
        /// fields: each subclass stores its own copy and returns it from a sealed override.
        /// </summary>
        public abstract class ControllerConfig
        {
            public abstract bool CtrlOptionLegacyMode
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }
            public abstract bool CtrlOptionBackAttackWithBackX
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }
            public abstract bool CtrlOptionBackAttackWithJumpX
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }
            public abstract bool CtrlOptionStarMoveWithPickupSpecial
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }
            public abstract bool CtrlOptionStarMoveButtonActive
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }

            /// <summary>
            /// Protected, so only subclasses such as GamePadConfig and TouchPadConfig can be
            /// created.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected ControllerConfig() { }
        }

        /// <summary>
        /// Settings for one game pad: the five shared flags at tags 1 to 5, then a rumble amount
        /// and one GamePadButtonEnum per in-game action. Tags 1 to 5 match TouchPadConfig's for the
        /// same flags, while tags from 6 on name different fields in each class.
        /// </summary>
        public sealed class GamePadConfig : ControllerConfig
        {
            [Tag(1)]
            public bool ctrlOptionLegacyMode;

            [Tag(2)]
            public bool ctrlOptionBackAttackWithBackX;

            [Tag(3)]
            public bool ctrlOptionBackAttackWithJumpX;

            [Tag(4)]
            public bool ctrlOptionStarMoveWithPickupSpecial;

            [Tag(5)]
            public bool ctrlOptionStarMoveButtonActive;

            [Tag(6)]
            public int rumbleAmount;

            /// <summary>
            /// The six button fields each bind one pad button to an action; nothing in this class
            /// stops two actions from naming the same button.
            /// </summary>
            [Tag(7)]
            public GamePadButtonEnum jump;

            [Tag(8)]
            public GamePadButtonEnum attack;

            [Tag(9)]
            public GamePadButtonEnum specialAttack;

            [Tag(10)]
            public GamePadButtonEnum pickupThrow;

            [Tag(11)]
            public GamePadButtonEnum backAttack;

            [Tag(12)]
            public GamePadButtonEnum starMove;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public GamePadConfig() { }

            /// <summary>
            /// The sealed overrides return the public fields unchanged, so a write to a field shows
            /// through the ControllerConfig view at once.
            /// </summary>
            public sealed override bool CtrlOptionLegacyMode
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return ctrlOptionLegacyMode; }
            }
            public sealed override bool CtrlOptionBackAttackWithBackX
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return ctrlOptionBackAttackWithBackX; }
            }
            public sealed override bool CtrlOptionBackAttackWithJumpX
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return ctrlOptionBackAttackWithJumpX; }
            }
            public sealed override bool CtrlOptionStarMoveWithPickupSpecial
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return ctrlOptionStarMoveWithPickupSpecial; }
            }
            public sealed override bool CtrlOptionStarMoveButtonActive
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return ctrlOptionStarMoveButtonActive; }
            }
        }

        /// <summary>
        /// Touch-screen layout plus the same five flags: six action slots at tags 6 to 11, an
        /// arcade pad given by scale, margin and position, and a joystick given by scale and
        /// position. Each of the three Reset methods restores one part of the layout and leaves the
        /// other two as they were.
        /// </summary>
        public sealed class TouchPadConfig : ControllerConfig
        {
            [Tag(1)]
            public bool ctrlOptionLegacyMode;

            [Tag(2)]
            public bool ctrlOptionBackAttackWithBackX;

            [Tag(3)]
            public bool ctrlOptionBackAttackWithJumpX;

            [Tag(4)]
            public bool ctrlOptionStarMoveWithPickupSpecial;

            [Tag(5)]
            public bool ctrlOptionStarMoveButtonActive;

            /// <summary>
            /// slot0 to slot5 each hold the action shown on one touch button; ResetSlots gives
            /// their defaults.
            /// </summary>
            [Tag(6)]
            public ActionEnum slot0;

            [Tag(7)]
            public ActionEnum slot1;

            [Tag(8)]
            public ActionEnum slot2;

            [Tag(9)]
            public ActionEnum slot3;

            [Tag(10)]
            public ActionEnum slot4;

            [Tag(11)]
            public ActionEnum slot5;

            [Tag(12)]
            public int arcadePadScale;

            [Tag(13)]
            public int arcadePadMargin;

            [Tag(14)]
            public int arcadePadX;

            [Tag(15)]
            public int arcadePadY;

            [Tag(16)]
            public int touchPadScale;

            [Tag(17)]
            public int touchPadX;

            [Tag(18)]
            public int touchPadY;

            /// <summary>
            /// Shared defaults, set once in the static constructor and read only by ResetArcadepad
            /// and ResetJoystick. Changing one before a reset changes what that reset writes, for
            /// every instance.
            /// </summary>
            public static int arcadePadDefaultScale;
            public static int arcadePadDefaultMargin;
            public static int arcadePadDefaultX;
            public static int arcadePadDefaultY;
            public static int touchPadDefaultScale;
            public static int touchPadDefaultX;
            public static int touchPadDefaultY;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public TouchPadConfig() { }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static TouchPadConfig()
            {
                // The arcade pad sits bottom right and the joystick bottom left of a 1280x720
                // screen.
                arcadePadDefaultScale = 10;
                arcadePadDefaultMargin = 20;
                arcadePadDefaultX = 1080;
                arcadePadDefaultY = 560;
                // The joystick takes the same scale and Y as the arcade pad but has no margin, so
                // both start on the same row.
                touchPadDefaultScale = 10;
                touchPadDefaultX = 200;
                touchPadDefaultY = 560;
            }

            public sealed override bool CtrlOptionLegacyMode
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return ctrlOptionLegacyMode; }
            }
            public sealed override bool CtrlOptionBackAttackWithBackX
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return ctrlOptionBackAttackWithBackX; }
            }
            public sealed override bool CtrlOptionBackAttackWithJumpX
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return ctrlOptionBackAttackWithJumpX; }
            }
            public sealed override bool CtrlOptionStarMoveWithPickupSpecial
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return ctrlOptionStarMoveWithPickupSpecial; }
            }
            public sealed override bool CtrlOptionStarMoveButtonActive
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return ctrlOptionStarMoveButtonActive; }
            }

            /// <summary>
            /// Copies the four arcade-pad defaults over the saved values. With the defaults above,
            /// the pad ends at scale 10 and margin 20, at (1080, 560).
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ResetArcadepad()
            {
                arcadePadScale = arcadePadDefaultScale;
                arcadePadMargin = arcadePadDefaultMargin;
                arcadePadX = arcadePadDefaultX;
                arcadePadY = arcadePadDefaultY;
            }

            /// <summary>
            /// Overwrites all six slots with the default layout, whatever they held before, so a
            /// layout with repeated actions is replaced in full. Unlike the other two resets, it
            /// reads no static defaults.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ResetSlots()
            {
                slot0 = ActionEnum.attack;
                slot1 = ActionEnum.starMove;
                slot2 = ActionEnum.specialAttack;
                slot3 = ActionEnum.jump;
                slot4 = ActionEnum.starSpecialAttack;
                slot5 = ActionEnum.pickup;
            }

            /// <summary>
            /// Sets the joystick from the statics, giving scale 10 at (200, 560); touchPadScale is
            /// written here and not in ResetArcadepad.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ResetJoystick()
            {
                touchPadScale = touchPadDefaultScale;
                touchPadX = touchPadDefaultX;
                touchPadY = touchPadDefaultY;
            }
        }

        /// <summary>
        /// Six named foods, then f6 to f12, for thirteen values in all. bigFoodItem holds the
        /// choice.
        /// </summary>
        public enum BigFoodEnum
        {
            chicken,
            ramen,
            rosbif,
            poutine,
            burger,
            salad,
            f6,
            f7,
            f8,
            f9,
            f10,
            f11,
            f12,
        }

        public enum BackgroundAnimationsEnum
        {
            none,
            everythingButBlinks,
            all,
        }

        /// <summary>
        /// Type of dlcOverride. none is the first value, so a field left at
        /// default(DlcOverrideEnum) means none.
        /// </summary>
        public enum DlcOverrideEnum
        {
            none,
            notPurchased,
            purchased,
        }
        /// <summary>
        /// Type of graphicsQuality. default(GraphicsQualityEnum) is low, and custom is the last
        /// value.
        /// </summary>
        public enum GraphicsQualityEnum
        {
            low,
            medium,
            high,
            ultra,
            custom,
        };

        /// <summary>
        /// Shared by shadowQuality, ambianceQuality and reflectionQuality in GfxConfig; the zero
        /// value is off.
        /// </summary>
        public enum EffectQualityEnum
        {
            off,
            low,
            high,
            ultra,
        };

        /// <summary>
        /// Used by hudComboCounter, hudEnemyBar and hudPlayerBar; the zero value is off.
        /// </summary>
        public enum HudDetailsEnum
        {
            off,
            light,
            full,
        };

        /// <summary>
        /// Used by both particlesQuality and overlayDetails in GfxConfig.
        /// </summary>
        public enum OverlayDetailsEnum
        {
            off,
            low,
            high,
        };

        /// <summary>
        /// Type of postFx. none is zero, and noCrt is a separate value from none.
        /// </summary>
        public enum PostFxEnum
        {
            none,
            bloom,
            retro,
            crt,
            noCrt,
        };

        /// <summary>
        /// Type of screenShake, running from none through slamsAndStarMoves to all.
        /// </summary>
        public enum ScreenShakeEnum
        {
            none,
            slamsAndStarMoves,
            all,
        };

        /// <summary>
        /// Six named foods, then f6 to f12, for thirteen values in all. smallFoodItem holds the
        /// choice.
        /// </summary>
        public enum SmallFoodEnum
        {
            apple,
            onigiri,
            croissant,
            bagle,
            pizza,
            tofu,
            f6,
            f7,
            f8,
            f9,
            f10,
            f11,
            f12,
        }


        /// <summary>
        /// Finer graphics settings held in gfx, separate from the root's graphicsQuality level.
        /// Three fields use EffectQualityEnum, two use OverlayDetailsEnum, and the other three are
        /// plain switches; tags run 1 to 8 in declaration order.
        /// </summary>
        public sealed class GfxConfig
        {
            [Tag(1)]
            public EffectQualityEnum shadowQuality;
            [Tag(2)]
            public bool shadowBlobEnabled;
            [Tag(3)]
            public EffectQualityEnum ambianceQuality;
            [Tag(4)]
            public EffectQualityEnum reflectionQuality;
            [Tag(5)]
            public bool environmentDetails;
            [Tag(6)]
            public bool backgroundDetails;
            [Tag(7)]
            public OverlayDetailsEnum particlesQuality;
            [Tag(8)]
            public OverlayDetailsEnum overlayDetails;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public GfxConfig() { }
        }

        /// <summary>
        /// Setup for training mode: AI difficulty, two infinite-resource switches, six spawnable
        /// indices A to F, three per-spawner arrays and three multipliers. The tags break from
        /// declaration order: the flip and team arrays are 15 and 16, while the multipliers after
        /// them are 11 to 14. The three spawner arrays are separate fields, and this class does
        /// nothing to tie their lengths together.
        /// </summary>
        public sealed class TrainingConfig : IOptimizedIsEqualTo<TrainingConfig>
        {
            [Tag(1)]
            public int aiDifficulty;
            [Tag(2)]
            public bool infiniteStars;
            [Tag(3)]
            public bool infiniteSpecial;
            [Tag(4)]
            public int spawnableIndexA;
            [Tag(5)]
            public int spawnableIndexB;
            [Tag(6)]
            public int spawnableIndexC;
            [Tag(7)]
            public int spawnableIndexD;
            [Tag(8)]
            public int spawnableIndexE;
            [Tag(9)]
            public int spawnableIndexF;
            [Tag(10)]
            public FixVec2[] spawnerLocationArray;
            [Tag(15)]
            public bool[] spawnerFlipXArray;
            [Tag(16)]
            public int[] spawnerTeamIdArray;
            [Tag(11)]
            public int enemyMultiplier;
            [Tag(12)]
            public int enemyLifeMultiplier;
            [Tag(13)]
            public int timeMultiplier;
            [Tag(14)]
            public bool spectatorMode;

            /// <summary>
            /// Turns the stored percentage into a Fix factor by multiplying by FP1 and then
            /// dividing by 100. With FP1 as one, a stored 150 gives 1.5, 100 gives 1 and 0 gives 0.
            /// </summary>
            public Fix EnemyLifeMultiplier
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return ((Fix)enemyLifeMultiplier) * Fix.FP1 / 100;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public TrainingConfig() { }
        }

        /// <summary>
        /// One GamePadConfig per pad slot; deviceControlerConfig below is the single touch layout.
        /// Both can be read as ControllerConfig.
        /// </summary>
        [Tag(1)]
        public GamePadConfig[] gamePadConfigArray;

        [Tag(2)]
        public TouchPadConfig deviceControlerConfig;

        [Tag(3)]
        public bool isFullScreen;

        [Tag(4)]
        public GraphicsQualityEnum graphicsQuality;

        [Tag(5)]
        public int backbufferScaling;

        [Tag(8)]
        public int gammaCorrection;

        [Tag(9)]
        public ScreenShakeEnum screenShake;

        /// <summary>
        /// Tag numbers run out of declaration order here and below: 42 comes before 10, 40 sits
        /// between 36 and 37, 41 follows 38, and then come 100 to 104. A new field therefore needs
        /// a number that no field in this class already uses, not simply the next one in sequence.
        /// </summary>
        [Tag(42)]
        public GraphicApiEnum graphicApi;

        [Tag(10)]
        public GfxConfig gfx;

        [Tag(11)]
        public int ambianceFactor;

        [Tag(12)]
        public PostFxEnum postFx;

        [Tag(13)]
        public bool showFrameRate;

        [Tag(14)]
        public int musicVolume;

        [Tag(15)]
        public int effectsVolume;

        [Tag(16)]
        public bool useSor2Musics;

        [Tag(17)]
        public SmallFoodEnum smallFoodItem;

        [Tag(18)]
        public BigFoodEnum bigFoodItem;

        [Tag(19)]
        public GamePadDisplayTypeEnum gamePadDisplayType;

        [Tag(20)]
        public bool saveReplays;

        [Tag(21)]
        public int lobbyMode;

        [Tag(22)]
        public int maxOnlinePlayers;

        [Tag(23)]
        public bool defaultFriendlyFire;

        [Tag(24)]
        public int stageSelectDifficultyId;

        [Tag(25)]
        public bool didVisitFightingTipsOnceFromPause;

        [Tag(26)]
        public string currentLanguage;

        [Tag(27)]
        public HudDetailsEnum hudComboCounter;

        [Tag(28)]
        public bool hudMessages;

        [Tag(29)]
        public bool hudGoRight;

        [Tag(30)]
        public HudDetailsEnum hudEnemyBar;

        [Tag(31)]
        public HudDetailsEnum hudPlayerBar;

        [Tag(32)]
        public int hudMinArrowDisplay;

        [Tag(33)]
        public bool hudArrowDisplay;

        [Tag(34)]
        public bool hudShowPing;

        [Tag(35)]
        public bool hudShowOnlineStats;

        [Tag(36)]
        public bool hudHidePlayerTag;
        
        [Tag(40)]
        public bool hudShowSurvivalLevel;

        [Tag(37)]
        public DlcOverrideEnum dlcOverride;

        [Tag(38)]
        public bool canLoseFocus;

        [Tag(41)]
        public TrainingConfig trainingConfig;

        [Tag(100)]
        public bool googlePlayGamesExplicitSignOut;

        [Tag(101)]
        public int googlePlayGamesPromptRejections;

        [Tag(102)]
        public int googlePlayGamesFriendAccessRejections;

        [Tag(103)]
        public bool dynamicBBScaling;

        [Tag(104)]
        public long lastStoreReviewRequest;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Configuration() { }

        /// <summary>
        /// Load-time pass over the stored settings. It first sets the default monospace text style.
        /// It then either calls ClearConfig and returns when UserData.clear is set, or forces
        /// touchPadScale to 10 on each non-null entry of UserData.S.configPrefsGP_XY2GH and then
        /// calls CheckConfig. Exceptions are logged with message and stack trace and never
        /// rethrown, so a failure leaves the settings as far as the steps got.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void init()
        {
            try
            {
                Logger.debug("Configuration.init");
                SpannableUtl.setDefaultMonospaceTextStyle(Content.G.guiTextStyleMonospacePaleBlueOverlay10);

                // After a clear, only ClearConfig runs; the rescale and CheckConfig are both
                // skipped.
                if (UserData.clear)
                {
                    Logger.info("init config after clear");
                    ClearConfig();
                    return;
                }

                // This inner try keeps a failure in the rescale loop from stopping CheckConfig,
                // which still runs after the error is logged.
                try
                {
                    // A null collection or a null entry is passed over, so a missing or empty list
                    // changes nothing.
                    if (UserData.S.configPrefsGP_XY2GH != null)
                    {
                        foreach (var ourConfig in UserData.S.configPrefsGP_XY2GH)
                        {
                            if (ourConfig != null)
                            {
                                ourConfig.touchPadScale = 10;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    Logger.error(exception.Message);
                    Logger.error(exception.StackTrace);
                }

                // Runs after the rescale step, whether that step succeeded or threw.
                CheckConfig();

                return;
            }
            catch (Exception exception)
            {
                // The outer catch covers the text style call, ClearConfig and CheckConfig; an
                // error in any of them ends init without being rethrown.
                Logger.error(exception.Message);
                Logger.error(exception.StackTrace);
            }
        }

        /// <summary>
        /// Logs, then checks values, then hands program.config to write.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void save()
        {
            Logger.debug("Configuration.save");
            // detectBadValues runs on every save, before the file is written.
            detectBadValues();
            // With no config loaded, nothing is written, even though the value check has already
            // run.
            if (program.config != null)
                write(program.config);
        }
    }
}
