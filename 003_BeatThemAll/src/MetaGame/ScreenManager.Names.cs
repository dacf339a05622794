using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.MetaGame
{
    public sealed partial class ScreenManager
    {
        /// <summary>
        /// The one screen stack the screens push to: the one program resolves (the menu
        /// controller's, else program.mainMenu).
        /// </summary>
        public static ScreenManager S => program.ScreenManager;

        /// <summary>
        /// The top screen, or null on an empty stack.
        /// </summary>
        public GameScreen currentScreen => IsEmpty ? null : TopScreen;

        public MainMenuBackgroundEnum backgroundToShow;
        public Fix currentFadeAlpha;

        public ScreenManager()
        {
            screenList = new List<GameScreen>();
        }

        public void setBackgroundToShow(MainMenuBackgroundEnum background)
        {
            backgroundToShow = background;
        }
    }
}
