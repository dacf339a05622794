using CommonLib;

namespace BeatThemAll
{
    namespace Gameplay
    {
        /// <summary>
        /// The survival run SurvivalCampaign and SurvivalLevel work in: its configuration, random
        /// generator and settings. start begins a run.
        /// </summary>
        public static class SurvivalRun
        {
            public sealed class RunGame
            {
                public SurvivalConfigData campaign;
                public RandomGenerator randomGenerator;

                public SurvivalBiome GetSurvivalBiome(int biomeId) => campaign.biomeArray[biomeId];

                /// <summary>
                /// The biome the settings force instead of the configured one, if any.
                /// </summary>
                public SurvivalBiome GetSurvivalBiomeWithSettingsOverride(int biomeId) => settings.biomeOverride ?? GetSurvivalBiome(biomeId);
            }

            public sealed class Settings
            {
                /// <summary>
                /// Makes the run repeatable for tests: no shuffle, no time-based choice.
                /// </summary>
                public bool fakeRandomForTest;
                public SurvivalBiome biomeOverride;
            }

            static RunGame runGame;
            static Settings settings = new Settings();

            public static void start(SurvivalConfigData config, RandomGenerator randomGenerator, Settings runSettings = null)
            {
                runGame = new RunGame { campaign = config, randomGenerator = randomGenerator };
                settings = runSettings ?? new Settings();
            }

            /// <summary>
            /// Without a started run, the configuration is read from Assets/Config/SurvivalConfig.cfg.
            /// </summary>
            public static RunGame GetRunGame()
            {
                if (runGame == null)
                    start(main.SurvivalConfig, new RandomGenerator(0));
                return runGame;
            }

            public static SurvivalConfigData GetConfig() => GetRunGame().campaign;

            public static Settings GetSettings() => settings;

            public static void log(string text) => Common.diagnostics.log(text);

            /// <summary>
            /// Milliseconds since the machine started.
            /// </summary>
            public static int game_time() => System.Environment.TickCount;

            public static T Cast<T>(object value) where T : class => value as T;
        }
    }
}
