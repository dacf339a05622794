using System.IO;
using CommonLib;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The configuration's defaults, checks and file, and the meta-game configuration it reads.
    /// </summary>
    public sealed partial class Configuration
    {
        /// <summary>
        /// Best results of the trial mode, kept with the settings.
        /// </summary>
        public sealed class TrialData
        {
            [Tag(1)] public int trialTime;
            [Tag(2)] public int bestScore;
            [Tag(3)] public int bestTime;
            [Tag(4)] public int bestLongestCombo;
            [Tag(5)] public int bestAirCombos;
            [Tag(6)] public int bestKOs;
        }

        [Tag(105)]
        public TrialData trialData;

        /// <summary>
        /// The file the configuration is saved to.
        /// </summary>
        public static string path = "config.cfg";

        public static class MetaGame
        {
            public static MetaGameConfigData current_config() => MetaGameConfigData.instance ??= BeatThemAll.main.MetaGameConfig;

            /// <summary>
            /// The tier slot (index in GameMode.s_tierRemap) that plays tierId, or -1.
            /// </summary>
            public static int get_matching_stage_index(int tierId, int stageId)
            {
                return System.Array.IndexOf(GameMode.s_tierRemap, tierId, 0, current_config().tierArray.Length);
            }

            public static int get_pack_index(int packId)
            {
                var packIndexArray = current_config().packIndexByPackId;
                return packId >= 0 && packId < packIndexArray.Length ? packIndexArray[packId] : -1;
            }
        }

        /// <summary>
        /// Stand-in for the Firebase SDK state: never initialized here.
        /// </summary>
        public sealed class SystemMisc
        {
            static readonly SystemMisc misc = new SystemMisc();
            public bool firebaseInited;

            public static SystemMisc instance() => misc;
        }

        /// <summary>
        /// A configuration with every default.
        /// </summary>
        public static Configuration create_default()
        {
            var config = new Configuration();
            config.gamePadConfigArray = new GamePadConfig[input.PadCount];
            for (int i = 0; i < config.gamePadConfigArray.Length; i++)
                config.gamePadConfigArray[i] = new GamePadConfig { rumbleAmount = 100 };
            config.deviceControlerConfig = new TouchPadConfig();
            config.deviceControlerConfig.ResetArcadepad();
            config.deviceControlerConfig.ResetSlots();
            config.deviceControlerConfig.ResetJoystick();
            config.graphicsQuality = GraphicsQualityEnum.high;
            config.backbufferScaling = 100;
            config.gfx = new GfxConfig();
            config.ambianceFactor = 100;
            config.musicVolume = 80;
            config.effectsVolume = 80;
            config.hudMessages = true;
            config.hudGoRight = true;
            config.trainingConfig = new TrainingConfig { enemyMultiplier = 1, enemyLifeMultiplier = 100, timeMultiplier = 100 };
            config.trialData = new TrialData();
            return config;
        }

        /// <summary>
        /// Back to every default.
        /// </summary>
        public static void ClearConfig()
        {
            program.config = create_default();
        }

        /// <summary>
        /// Fills what a loaded configuration misses, then corrects bad values.
        /// </summary>
        public static void CheckConfig()
        {
            if (program.config == null)
            {
                ClearConfig();
                return;
            }
            var defaults = create_default();
            var config = program.config;
            if (config.gamePadConfigArray == null || config.gamePadConfigArray.Length < defaults.gamePadConfigArray.Length)
                config.gamePadConfigArray = defaults.gamePadConfigArray;
            config.deviceControlerConfig ??= defaults.deviceControlerConfig;
            config.gfx ??= defaults.gfx;
            config.trainingConfig ??= defaults.trainingConfig;
            config.trialData ??= defaults.trialData;
            detectBadValues();
        }

        /// <summary>
        /// Volumes and percentages go back into their ranges.
        /// </summary>
        public static void detectBadValues()
        {
            var config = program.config;
            if (config == null)
                return;
            config.musicVolume = System.Math.Clamp(config.musicVolume, 0, 100);
            config.effectsVolume = System.Math.Clamp(config.effectsVolume, 0, 100);
            config.gammaCorrection = System.Math.Clamp(config.gammaCorrection, -100, 100);
            if (config.backbufferScaling <= 0)
                config.backbufferScaling = 100;
        }

        /// <summary>
        /// The saved configuration, or null when there is none or it cannot be read.
        /// </summary>
        public static Configuration load()
        {
            try
            {
                return File.Exists(path) ? config_loader.load_file_as_proto_object<Configuration>(path) : null;
            }
            catch (System.Exception exception)
            {
                Logger.error(exception.Message);
                return null;
            }
        }

        static void write(Configuration config)
        {
            using var stream = File.Create(path);
            huge.get_model(typeof(Configuration)).Serialize(stream, config);
        }
    }

    /// <summary>
    /// The user's preferences: a clear request and the touch pad configurations.
    /// </summary>
    public sealed class UserData
    {
        public static bool clear;
        public static UserData S = new UserData();

        public Configuration.TouchPadConfig[] configPrefsGP_XY2GH => program.config == null ? null : new[] { program.config.deviceControlerConfig };
    }

    public sealed class TextStyle
    {
        public string name;
    }

    public static class SpannableUtl
    {
        public static TextStyle defaultMonospaceTextStyle;

        public static void setDefaultMonospaceTextStyle(TextStyle style) => defaultMonospaceTextStyle = style;
    }

    public static class Content
    {
        public sealed class Styles
        {
            public TextStyle guiTextStyleMonospacePaleBlueOverlay10 = new TextStyle { name = "MonospacePaleBlueOverlay10" };
        }

        public static Styles G = new Styles();
    }
}
