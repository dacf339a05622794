namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// Base of the menu screens: the controller entities, the menu entry scroll state read by the
    /// scrolling GUI components, and cancel (Back) leaving the screen through on_cancel.
    /// </summary>
    public class MenuScreen : Screen
    {
        public enum SubmenuEnum
        {
            none,
            main,
            options,
            extras,
        }

        /// <summary>
        /// One controller taking part in the menu, with its button mappings.
        /// </summary>
        public sealed class MenucontrollerEntity
        {
            public sealed class Controller
            {
                public int player_id;
                public bool is_keyboard;
            }

            public Controller controller = new Controller();
            public Mapping[] mappings = Mapping.Default;

            public MenucontrollerEntity(int playerId)
            {
                controller.player_id = playerId;
                controller.is_keyboard = playerId == 0;
            }
        }

        /// <summary>
        /// The menu screen last shown, and its scroll value before the current scroll started.
        /// </summary>
        public static MenuScreen actualMenuScreen;
        public static float previousScrollValue;

        public double doneScrollSlider;
        public int currentScrollMenuEntryId;
        public int currentMenuEntryId;
        public float scrollValue;
        public float absoluteScrollValue;
        public float relativeScrollValue;
        public int editingPlayerIndex;
        public GuiNodeInstance[] guiMenuEntriesInstances = new GuiNodeInstance[0];

        public float getScrollValue()
        {
            return scrollValue;
        }

        public float getMaxScrollValue()
        {
            return guiMenuEntriesInstances.Length;
        }

        public void BeginPreCompiling()
        {
            Helpers.persistent_data.SetBool("precompiled", true);
        }

        public override void update()
        {
            actualMenuScreen = this;
            base.update();
        }
    }
}
