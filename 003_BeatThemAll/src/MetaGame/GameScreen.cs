/*
 * Base class for a menu screen held by ScreenManager.S. A screen adds child screens and removes
 * itself through that singleton; when it is null, both calls log an error and do nothing. On each
 * frame, update_gui shows the chosen menu background, counts down an outgoing transition and
 * advances the GUI instance. handle_input closes the screen on cancel, and draw renders the GUI
 * data asset. Subclasses change behaviour through the virtual hooks and the fields that the
 * constructor sets to defaults.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll.MetaGame
{
    public partial class GameScreen
    {
        public bool isPopup;
        public bool isClient;
        public string debugText;
        public string screenTitle;
        public string screenSubTitle;
        public string screenTip;
        public NavigationMode navigationMode;
        public string aMenuAction;
        public string bMenuAction;
        public string xMenuAction;
        public string yMenuAction;
        /// <summary>
        /// guiDataRef names the GUI asset, and guiInstance is this screen's state passed to it;
        /// draw needs both.
        /// </summary>
        protected AssetRef_s<GuiNodeData> guiDataRef;
        protected GuiNodeInstance guiInstance;
        public MainMenuBackgroundEnum mainMenuBackground;
        /// <summary>
        /// Frames left before the outgoing transition ends; zero or less means no transition is
        /// running.
        /// </summary>
        public int transitionOutTimer;
        public ActionEnum transitionOutAction;
        protected bool loadingFinished;
        protected bool didDrawOneFrameOfVideo;

        public virtual bool ForceNoMenuBlur
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        public virtual bool ForceNoMenuEntrySelection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        protected ScreenManager ScreenManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ScreenManager.S; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void add_screen(GameScreen screen)
        {
            if (ScreenManager.S == null)
                Logger.error($"{nameof(ScreenManager.S)} should not be null !");
            ScreenManager.S?.add_screen(screen);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void remove_self()
        {
            if (ScreenManager.S == null)
                Logger.error($"{nameof(ScreenManager.S)} should not be null !");

            ScreenManager.S?.remove_screen(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void add_message_box_screen(string message)
        {
            // The error box gets this screen, the current A-button label and the message, with 0
            // as the final argument.
            add_screen(new ErrorMessageBoxScreen(this, aMenuAction, message, new ErrorMessageBoxScreen.ButtonInfo(this), 0));
        }

        /// <summary>
        /// Defaults are OK and BACK as the A and B labels, the $empty$ key for X and Y, no
        /// background, and cancelAndConfirm navigation, so a plain screen closes on cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GameScreen()
        {
            mainMenuBackground = MainMenuBackgroundEnum.none;
            aMenuAction = "OK";
            bMenuAction = "BACK";
            xMenuAction = "$empty$";
            yMenuAction = "$empty$";
            navigationMode = NavigationMode.cancelAndConfirm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void touch_update()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void update_gui()
        {
            if (mainMenuBackground != MainMenuBackgroundEnum.none)
            {
                ScreenManager.S?.setBackgroundToShow(mainMenuBackground);
            }

            // Example: a timer set to 3 reaches 0 on the third call. That call runs the end hook
            // and, for transitionOut, removes the screen and returns before the GUI update and
            // fade reset for that frame.
            if (transitionOutTimer > 0)
            {
                transitionOutTimer--;
                if (transitionOutTimer == 0)
                {
                    OnTransitionOutEnd.on_and_call(on_transition_out_timer_end);
                    switch (transitionOutAction)
                    {
                        case ActionEnum.transitionOut:
                            remove_self();
                            return;

                        default:
                            break;
                    }
                }
            }

            // Skipped until a subclass creates guiInstance.
            if (guiInstance != null)
            {
                guiInstance.update(Time.frameTime);
            }

            // Sets the manager's fade alpha back to FP1 on every frame that gets this far.
            if (ScreenManager.S != null)
                ScreenManager.S.currentFadeAlpha = Fix.FP1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void handle_input()
        {
            if (InputCM.actionPressed(0, ActionEnum.cancel))
            {
                // Cancel is ignored on the screen whose title is the key-layout key.
                if (screenTitle != "$user_authority-screen_title_customize_key_layout$")
                {
                    // Only cancel and cancelAndConfirm play sound 30 and close the screen; in any
                    // other mode, cancel does nothing here.
                    switch (navigationMode)
                    {
                        case NavigationMode.cancel:
                        case NavigationMode.cancelAndConfirm:
                            SoundManager.S?.playSoundEffect(30, 0);
                            remove_self();
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void on_transition_out_timer_end()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void on_connection_failed()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void draw()
        {
            // The asset is read on every draw, so nothing is drawn until both it and guiInstance
            // exist; passing by ref lets draw_root replace the instance.
            var guiData = guiDataRef.Asset;
            if (guiInstance != null && guiData != null)
                guiData.draw_root(ref guiInstance);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void on_removed_from_screen_manager()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void on_menu_event(int playerIndex, PlayerUserData.MenuEventEnum menuEvent)
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void set_local_menu_finished()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void on_regain_focus()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void start_loading()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void loading_next()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void loading_update_gui()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void wait_for_audio_to_draw_first_frame_of_video()
        {
        }
    }
}
