using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// What ScreenManager asks of every screen on its stack.
    /// </summary>
    public partial class GameScreen
    {
        public sealed class MenuData
        {
            public List<MenuEntry> entryList = new List<MenuEntry>();
        }

        /// <summary>
        /// Set by pop_screen/remove_screen; the manager calls exit and drops the screen after its
        /// next update pass.
        /// </summary>
        public bool to_be_removed;
        /// <summary>
        /// A screen without input only updates its GUI.
        /// </summary>
        public bool has_input = true;
        public bool blocking = true;
        public MenuData menu = new MenuData();

        public BeatThemAllGame game => BeatThemAllGame.instance;

        /// <summary>
        /// One frame of the screen: only the top screen of the stack handles input, every screen
        /// updates its GUI.
        /// </summary>
        public virtual void update()
        {
            if (guiInstance == null && guiDataRef.IsNotNull)
                guiInstance = guiDataRef.Asset.new_instance();
            if (has_input && !to_be_removed && ScreenManager.S?.currentScreen == this)
                handle_input();
            update_gui();
        }

        public virtual void exit()
        {
            on_removed_from_screen_manager();
        }
    }
}
