/*
 * Title screen that shows the game title, the current resolution and a join prompt for each side,
 * lets controllers join the two session sides, and launches play. handle_input joins side 1 or
 * side 2 from Start presses or multitouch thumbstick gestures. It also switches to the demo screen
 * after an idle period and calls start_game once side 1 is occupied and Start is pressed again.
 * start_game sets loading, which makes update_gui and handle_input return early, then runs layer
 * fades and, after the layer_1 animation time, moves on and restarts the game state.
 */
using CommonLib;
using BeatThemAll;
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BeatThemAll.MetaGame
{
    sealed class TitleScreen : MenuScreen
    {
        /// <summary>
        /// True from start_game until the delayed action clears it on the title screen held by
        /// SettingsManager; while it is set, this screen neither redraws nor reads input.
        /// </summary>
        bool loading;

        public TitleScreen()
        {
            // Falls back to the default gui data when Globals is null.
            this.guiDataRef = main.Globals?.titleScreenGui ?? default;
        }

        public sealed override void update_gui()
        {
            if (this.loading)
                return;
            // On the first refresh, if no save has been loaded yet (count below 1), the screen
            // redirects to the welcome screen and draws nothing else.
            if (this.first_refresh && Helpers.persistent_data.GetInt("loaded_save_count", 0) < 1)
            {
                this.go_to(ScreenEnum.WelcomeScreen);
            }
            else
            {
                // The caption text comes from the GameTitle property in the content manager; the
                // last argument is true only when SettingsManager's screen controller is this
                // instance.
                this.add_caption(gui.pCaption, content_manager.GetProperties().Get<LocalizedString>("GameTitle", (Localization.ID) new DefaultID(1, 0)).value, object.ReferenceEquals(SettingsManager.MyScreenController, this));
                Resolution current = ResolutionManager.GetCurrent();
                this.add_text(gui.pResolutionText, string.Format("{0}x{1}", current.horizontal, current.vertical));
                if (!Helpers.session.VersusOnlineMode)
                {
                    // Side 1 prompt when the side does not have exactly two participants and has
                    // no role-0 member. Controller type 0 picks the keyboard wording: PressSpace
                    // for two players, otherwise the gamepad-or-space text. Any other type picks
                    // the gamepad wording.
                    if (Helpers.session.GetParticipantCount(1) != 2)
                    {
                        if (!Helpers.session.HasMemberOfRole(0))
                        {
                            if (Helpers.controller_icon_manager.GetActiveControllerType() != 0)
                            {
                                gui.pPlayerPressAnyKeyText.set_starting_line_versatile(!Helpers.session.VersusOnlineMode, Helpers.session.GetParticipantCount(1));
                                this.add_rich_text(gui.pPlayerPressAnyKeyText, LanguageManager.GetText("Player", "PlayerPressAnyGamepad"));
                            }
                            else if (init.player_count == 2)
                            {
                                gui.pPlayerPressAnyKeyText.set_starting_line_versatile(!Helpers.session.VersusOnlineMode, Helpers.session.GetParticipantCount(1));
                                this.add_rich_text(gui.pPlayerPressAnyKeyText, LanguageManager.GetText("Player", "PressSpace"));
                            }
                            else
                                this.add_rich_text(gui.pPlayerPressAnyKeyText, LanguageManager.GetText("Player", "PlayerPressAnyGamepadOrSpace"));
                        }
                    }
                    // Checked after the prompt above: exactly two participants on side 1 give
                    // SinglePlayerForbidden; otherwise, a role-0 member gives PlayerPressAny.
                    if (Helpers.session.GetParticipantCount(1) == 2)
                    {
                        this.add_rich_text(gui.pPlayerPressAnyKeyText, LanguageManager.GetText("Player", "SinglePlayerForbidden"));
                    }
                    else
                    {
                        if (Helpers.session.HasMemberOfRole(0))
                            this.add_rich_text(gui.pPlayerPressAnyKeyText, LanguageManager.GetText("Player", "PlayerPressAny"));
                    }
                    // Side 2 follows the same pattern, except that a touch device also gets the
                    // PartnerPressAny wording with controller type 0, and exactly two participants
                    // give OnePlayerOnly.
                    if (Helpers.session.GetParticipantCount(2) != 2)
                    {
                        if (!Helpers.session.HasMemberOfRole(0))
                        {
                            if (Helpers.controller_icon_manager.GetActiveControllerType() == 0)
                            {
                                if (init.player_count == 2 || this.is_multitouch)
                                    this.add_rich_text(gui.pPartnerPressAnyKeyText, LanguageManager.GetText("Player", "PartnerPressAny"));
                                else
                                    this.add_rich_text(gui.pPartnerPressAnyKeyText, LanguageManager.GetText("Player", "PartnerPressAnyGamepadOrSpace"));
                            }
                            else
                                this.add_rich_text(gui.pPartnerPressAnyKeyText, LanguageManager.GetText("Player", "PartnerPressAnyGamepad"));
                        }
                    }
                    if (Helpers.session.GetParticipantCount(2) == 2)
                        this.add_rich_text(gui.pPartnerPressAnyKeyText, LanguageManager.GetText("Player", "OnePlayerOnly"));
                }
                else
                {
                    // In online versus, only side 1 gets a prompt, and only while it has exactly
                    // one participant.
                    if (Helpers.session.GetParticipantCount(1) != 1)
                        return;
                    if (Helpers.controller_icon_manager.GetActiveControllerType() == 0)
                    {
                        if (init.player_count == 2 || this.is_multitouch)
                            this.add_rich_text(gui.pPlayerPressAnyKeyText, LanguageManager.GetText("Player", "PlayerPressAny"));
                        else
                            this.add_rich_text(gui.pPlayerPressAnyKeyText, LanguageManager.GetText("Player", "PlayerPressAnyGamepadOrSpace"));
                    }
                    else
                        this.add_rich_text(gui.pPlayerPressAnyKeyText, LanguageManager.GetText("Player", "PlayerPressAnyGamepad"));
                }
            }
        }

        void start_game()
        {
            this.loading = true;
            this.set_transition_progress(0.0f);
            this.has_focus = false;
            // Every element of layer_1 is queued to fade in and every element of layer_2 to fade
            // out.
            LayerProperties layer1 = gui.my_layout.GetLayerByName("layer_1");
            for (int i = 0; i < layer1.element_list.Count; ++i)
                Helpers.animated_widgets_manager.add_job(Animator.FadeManager.FadeIn, layer1.element_list[i].local_id, layer1.local_id, 0.0f, 0.0f, 0.0f);
            LayerProperties layer2 = gui.my_layout.GetLayerByName("layer_2");
            for (int i = 0; i < layer2.element_list.Count; ++i)
                Helpers.animated_widgets_manager.add_job(Animator.FadeManager.FadeOut, layer2.element_list[i].local_id, layer2.local_id, 0.0f, 0.0f, 0.0f);
            // Once the transition ends, the screen marks itself inactive.
            this.post_transition_action = () => this.is_active = false;
            // Waits for the layer_1 animator's duration so the fades finish before moving on. The
            // delayed action then clears loading and the transition progress on the title screen
            // held by SettingsManager, refreshes the running settings, and restarts the current
            // state in init.game_mode.
            Action.delay_fixed(gui.layer_1_animator.get_duration(), () =>
            {
                this.goto_next_screen(ScreenEnum.TitleScreen);
                SettingsManager.MyTitleScreen.loading = false;
                SettingsManager.MyTitleScreen.set_transition_progress(0.0f);
                this.game.refresh_running_settings();
                this.game.GetCurrentState().Restart(init.game_mode);
            });
        }

        public sealed override void handle_input()
        {
            if (this.loading)
                return;
            // Controllers and join permissions are read before any join in this call, so a join
            // made below affects them only from the next call onward.
            int controller_id = Helpers.session.GetController(0, 0);
            int controller3_id = Helpers.session.GetController(1, 0);
            bool side1CanJoin = Helpers.session.CanJoinConfiguration(0, 0, controller_id);
            bool side2CanJoin = Helpers.session.CanJoinConfiguration(1, 0, controller3_id);
            // The idle timer grows by the frame time on every call and resets each time it passes
            // the delay, whether or not the demo starts. The demo needs focus, no pending screen
            // change, offline play and both sides empty.
            this.idle_activity_timer += Helpers.game_timer.DeltaSecond;
            if (this.idle_activity_timer > SettingsManager.ACTIVITY_DELAY_SECOND)
            {
                this.idle_activity_timer = 0.0f;
                if (this.has_focus && ScreenController.screen_change == 0 && !Helpers.session.VersusOnlineMode && (Helpers.session.GetParticipantCount(1) == 0 && Helpers.session.GetParticipantCount(2) == 0))
                {
                    ScreenController.demo_mode = true;
                    ScreenController.SetScreenChange(ScreenEnum.DemoScreen, 0.0f);
                }
            }
            // On touch devices, a thumbstick-left press joins side 1 with the fixed id -2147483647
            // and ends this call, so Start is not read in the same frame. Thumbstick-right does
            // the same for side 2 but falls through to the Start check.
            if (Helpers.session.GetParticipantCount(1) == 0 && this.is_multitouch && Helpers.input.ControllerPressed(Buttons.RightThumbstickLeft, -1))
            {
                if (Helpers.session.SetHumanControllerConfiguration(0, 0, -2147483647, "default"))
                    Helpers.session.JoinSession(0);
                return;
            }
            if (Helpers.session.GetParticipantCount(2) == 0 && this.is_multitouch && Helpers.input.ControllerPressed(Buttons.RightThumbstickRight, -1))
            {
                if (Helpers.session.SetHumanControllerConfiguration(1, 0, -2147483647, "default"))
                    Helpers.session.JoinSession(1);
            }
            // A Start press joins side 1 while it can take a player, then side 2 from another
            // controller; Start from a joined player starts the game.
            int start_controller_id = Helpers.input.GetFirstControllerPressing(Buttons.Start);
            // -1 means that no controller pressed Start this frame.
            if (start_controller_id == -1)
                return;
            // Example: with side 1 open, pad 2's Start joins side 1, and pad 3's Start then joins
            // side 2 if it can. Once side 1 can no longer be joined, pad 2's Start is kept from
            // side 2 because it matches side 1's controller, so it starts the game.
            if (side1CanJoin && Helpers.session.SetHumanControllerConfiguration(0, 0, start_controller_id, "default"))
                Helpers.session.JoinSession(0);
            else if (side2CanJoin && start_controller_id != controller_id && Helpers.session.SetHumanControllerConfiguration(1, 0, start_controller_id, "default"))
                Helpers.session.JoinSession(1);
            else if (Helpers.session.GetParticipantCount(1) > 0)
                this.start_game();
        }
    }
}
