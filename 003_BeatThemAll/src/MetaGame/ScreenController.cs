using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// Creates each menu screen once, on first use, and shows it on the screen stack.
    /// </summary>
    public sealed class MenuManager
    {
        readonly Dictionary<ScreenEnum, MenuScreen> screenByEnum = new Dictionary<ScreenEnum, MenuScreen>();
        public ScreenEnum CurrentScreenEnum;
        public HashSet<ScreenEnum> frozenLayouts = new HashSet<ScreenEnum>();

        /// <summary>
        /// The one screen for that id, or null for an id no screen class stands for.
        /// </summary>
        public MenuScreen GetMenuScreen(ScreenEnum screen)
        {
            if (!screenByEnum.TryGetValue(screen, out var menuScreen))
            {
                menuScreen = create(screen);
                if (menuScreen != null)
                    screenByEnum[screen] = menuScreen;
            }
            return menuScreen;
        }

        static MenuScreen create(ScreenEnum screen)
        {
            switch (screen)
            {
                case ScreenEnum.WelcomeScreen: return new WelcomeScreen();
                case ScreenEnum.TitleScreen: return SettingsManager.MyTitleScreen = new TitleScreen();
                case ScreenEnum.DemoScreen: return new DemoScreen();
                case ScreenEnum.SurvivalIntroScreen: return new SurvivalIntroScreen();
                case ScreenEnum.SurvivalCustomScreen: return new SurvivalCustomScreen();
                case ScreenEnum.SurvivalUnlocksScreen: return new SurvivalUnlocksScreen();
                case ScreenEnum.TouchpadConfigScreen: return new TouchpadConfigScreen();
                case ScreenEnum.TrainingSelectScreen: return new TrainingSelectScreen();
                case ScreenEnum.VersusConfigScreen: return new VersusConfigScreen();
                default: return null;
            }
        }

        /// <summary>
        /// Shows the screen on the stack: screens above it leave when it is already there,
        /// otherwise it is pushed.
        /// </summary>
        public void Show(ScreenEnum screen)
        {
            // A survival screen opens only once survival is bought; until then the top screen
            // shows why in a message box.
            var survivalDLC = new GameCondition.SurvivalRequiresDLCCondition();
            if (screen is ScreenEnum.SurvivalIntroScreen or ScreenEnum.SurvivalCustomScreen or ScreenEnum.SurvivalUnlocksScreen && !survivalDLC.internal_evaluate())
            {
                ScreenManager.S?.currentScreen?.add_message_box_screen(survivalDLC.get_locked_reason());
                return;
            }
            CurrentScreenEnum = screen;
            var menuScreen = GetMenuScreen(screen);
            var manager = ScreenManager.S;
            if (menuScreen == null || manager == null)
                return;
            int index = manager.screenList.IndexOf(menuScreen);
            if (index < 0 || menuScreen.to_be_removed)
            {
                menuScreen.to_be_removed = false;
                if (index < 0)
                {
                    manager.add_screen(menuScreen);
                    menuScreen.first_refresh = true;
                }
            }
            for (int i = index + 1; index >= 0 && i < manager.screenList.Count; i++)
                manager.remove_screen(manager.screenList[i]);
            // Only a screen that was on the stack comes back to the front.
            if (index >= 0)
                menuScreen.on_regain_focus();
        }

        public void FreezeScreenLayout(ScreenEnum screen)
        {
            frozenLayouts.Add(screen);
        }
    }

    /// <summary>
    /// Pending screen changes: SetScreenChange shows a screen after a delay, Back leaves the top
    /// screen.
    /// </summary>
    public static class ScreenController
    {
        /// <summary>
        /// The ScreenEnum waiting to be shown, 0 when none.
        /// </summary>
        public static int screen_change;
        public static bool demo_mode;
        public static float delay_before_going_back_to_zero = 0.5f;
        public static int characterSelectScreenChallenge;

        public static void SetScreenChange(ScreenEnum screen, float delay)
        {
            screen_change = (int)screen;
            Action.delay_fixed(delay, () =>
            {
                screen_change = 0;
                Helpers.menu_manager.Show(screen);
            });
        }

        public static void SetCharacterSelectScreenChallenge(int challenge)
        {
            characterSelectScreenChallenge = challenge;
        }

        /// <summary>
        /// Goes back out of the top screen.
        /// </summary>
        public static void Back()
        {
            var top = ScreenManager.S?.currentScreen;
            if (top is Screen screen)
                screen.back();
            else
                program.pop_screen();
        }
    }

    /// <summary>
    /// Settings of the menus.
    /// </summary>
    public static class SettingsManager
    {
        internal static TitleScreen MyTitleScreen;
        public static object MyScreenController;
        /// <summary>
        /// Seconds without input on the title before the demo starts.
        /// </summary>
        public static float ACTIVITY_DELAY_SECOND = 30f;
        public static int game_type;
        public static bool mouse_mode;
        public static bool enough_human_player;
        public static int online_game_mode;
        public static int messageBoxActionDoneCount;

        public static void MessageBoxScreenActionDone()
        {
            messageBoxActionDoneCount++;
        }
    }

    /// <summary>
    /// The parameters of the next game start.
    /// </summary>
    public static class init
    {
        public static int player_count = 1;
        public static GameMode game_mode;
    }
}
