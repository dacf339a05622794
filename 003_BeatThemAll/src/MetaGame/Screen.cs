using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// Common base of the menu screens and message boxes: a layout (gui) whose widgets the screen
    /// fills every frame, the controller entities, and the done/release/cancel flow.
    /// </summary>
    public class Screen : GameScreen
    {
        public ScreenGui gui = new ScreenGui();
        public MenuScreen.MenucontrollerEntity[] entities = { new MenuScreen.MenucontrollerEntity(0), new MenuScreen.MenucontrollerEntity(1) };
        /// <summary>
        /// True until the first update of the screen is over (and again after it regains focus).
        /// </summary>
        public bool first_refresh = true;
        public bool has_focus = true;
        public bool is_active = true;
        public float menu_scale_x = 1f;
        public float idle_activity_timer;
        public float transition_progress;
        public System.Action post_transition_action;

        public bool is_multitouch => Helpers.is_multitouch_device;

        public override void update()
        {
            base.update();
            first_refresh = false;
        }

        public override void on_regain_focus()
        {
            first_refresh = true;
            has_focus = true;
        }

        public void set_transition_progress(float progress)
        {
            transition_progress = progress;
            if (progress >= 1f && post_transition_action != null)
            {
                var action = post_transition_action;
                post_transition_action = null;
                action();
            }
        }

        public void bypass_fade_animation()
        {
            set_transition_progress(1f);
        }

        public void go_to(ScreenEnum screen)
        {
            ScreenController.SetScreenChange(screen, 0f);
        }

        public void goto_next_screen(ScreenEnum screen)
        {
            Helpers.menu_manager.Show(screen);
        }

        /// <summary>
        /// Leaves the screen: it goes off the stack on the next update.
        /// </summary>
        public void release()
        {
            remove_self();
        }

        /// <summary>
        /// The screen finished its job.
        /// </summary>
        public void done()
        {
            release();
        }

        protected virtual void on_cancel()
        {
        }

        /// <summary>
        /// Going back out of the screen (ScreenController.Back): on_cancel, then it leaves.
        /// </summary>
        public void back()
        {
            on_cancel();
            release();
        }

        public void OperateTransitionFrom(ScreenEnum from, ScreenEnum to, bool immediate)
        {
            Helpers.menu_manager.CurrentScreenEnum = to;
        }

        public int GetChallengeFailCount(int side, int challengeId)
        {
            return SurvivalManager.GetChallengeFailCount(side, challengeId);
        }

        // Widget filling: each call sets what the widget shows this frame and makes it visible.
        public void add_caption(Widget w, string text, bool highlighted = false) => set_text(w, text, -1);
        public void add_rich_text(Widget w, string text, bool keyboardMode = false) => set_text(w, text, -1);
        public void add_rich_text(Widget w, string text, int controllerId) => set_text(w, text, controllerId);
        public void add_text(Widget w, string text) => set_text(w, text, -1);
        public void add_widget(Widget w) => show(w);
        public void add_widget(MenuScreen.MenucontrollerEntity entity, Widget w) => show(w);
        public void add_widget_super(Widget w) => show(w);
        public void add_widget_ultra(Widget w) => show(w);
        public void add_widget_low(Widget w, int controllerId = -1) => show(w);
        public void add_question(Widget w) => show(w);
        public void add_qmark(Widget w) => show(w);
        public void add_avatar_selection(Widget w, Gui.Element_s element) => show(w);
        public void add_avatar_cover(Widget w, Gui.Element_s element) => show(w);

        public void repeat_blink(Widget w, float size)
        {
            if (w != null)
                Helpers.animated_widgets_manager.add_job(Animator.BlinkManager.BlinkForeverSin, w.local_id, 0, 0f, 0f, size);
        }

        static void set_text(Widget w, string text, int controllerId)
        {
            if (w == null)
                return;
            w.text = text;
            w.controllerId = controllerId;
            w.set_visible(true);
        }

        static void show(Widget w)
        {
            w?.set_visible(true);
        }
    }
}
