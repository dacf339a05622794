namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// What the special (extras) screens have: a background, on-screen buttons for touch, values
    /// to switch through, and pop and fade requests.
    /// </summary>
    public partial class GameScreen
    {
        public sealed class OnScreenButton
        {
            public bool active = true;
            public bool pressed;
        }

        public bool special_screen;
        public int background_type;
        public int background_screen_source_id;
        public bool hide_music_controls;
        public bool touchScreen_enabled;
        public OnScreenButton[] on_screen_buttons = { new OnScreenButton(), new OnScreenButton() };
        public SwitchablesInfo switchables_info = new SwitchablesInfo();
        public ActionMgr actionMgr = new ActionMgr();
        public int switchableStateChanges;

        public void set_on_screen_button_active(int index, bool active) => on_screen_buttons[index].active = active;

        /// <summary>
        /// Asks to leave: the screen goes off its stack on the next update.
        /// </summary>
        public void request_pop() => remove_self();

        /// <summary>
        /// Applies the switchable values set in switchables_info.
        /// </summary>
        public void change_switchable_state()
        {
            switchableStateChanges++;
        }
    }
}
