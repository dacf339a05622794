/*
 * Lets the player choose between slot and joystick touch layouts by focusing one of two icons, by
 * touch or with the triggers, and confirms with Start. JoystickMode and SlotsMode mirror the
 * icons' focus on every input pass, and a touch drag or a trigger press also records the choice in
 * the picked flags. Trigger input comes from side 1's controller when there is one human, or from
 * the master controller in online versus. Cancelling resets side 1's controller on touch devices
 * and otherwise calls ForceNoHumanParticipant.
 */
using CommonLib;
using BeatThemAll;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BeatThemAll.MetaGame
{
    sealed class TouchpadConfigScreen : MenuScreen
    {
        int inputProtection = 5;
        /// <summary>
        /// Hold the icon focus seen at the last touch drag, and are set to true by the matching
        /// trigger press.
        /// </summary>
        bool joystickPicked;
        bool slotsPicked;
        /// <summary>
        /// The controller whose touch bindings are configured (GuiArcadePadComponentInstance).
        /// </summary>
        public sealed class ActionConfigData { public int controllerId; }
        /// <summary>
        /// Holds the controller whose bindings are configured; it starts with controllerId 0.
        /// </summary>
        public ActionConfigData ActionConfig = new ActionConfigData();

        public bool JoystickMode { get; private set; }

        public bool SlotsMode { get; private set; }

        public sealed override void update_gui()
        {
            this.add_caption(gui.pConfigCaption, LanguageManager.GetText("Menu", "ConfigureTouchpad"));
            this.add_widget_super(gui.pSlotsIcon);
            this.add_widget_ultra(gui.pJoystickIcon);
            this.add_rich_text(gui.pSlotsText, LanguageManager.GetText("Settings", "TouchpadSlots", Environment.NewLine));
            this.add_rich_text(gui.pJoystickText, LanguageManager.GetText("Settings", "TouchpadJoystick", Environment.NewLine));
            // Freezes the current screen's layout after the widgets have been added.
            Helpers.menu_manager.FreezeScreenLayout(Helpers.menu_manager.CurrentScreenEnum);
        }

        public sealed override void handle_input()
        {
            // Refreshed from the icons' focus on every call, before any input is checked.
            this.JoystickMode = gui.pJoystickIcon.focused;
            this.SlotsMode = gui.pSlotsIcon.focused;
            if (Helpers.is_touch_moved())
            {
                this.joystickPicked = this.JoystickMode;
                this.slotsPicked = this.SlotsMode;
            }
            // With one human, input counts only when side 1 has exactly one participant and that
            // participant has a controller.
            if (Helpers.session.GetHumanCount() == 1)
            {
                if (1 != Helpers.session.GetParticipantCount(1))
                    return;
                int controller = Helpers.session.GetController(0, 0);
                if (controller == -1)
                    return;
                // done() does not end this call, so a trigger pressed in the same frame still
                // moves focus.
                if (Helpers.input.ControllerPressed(Buttons.Start, controller))
                    this.done();
                bool rightTriggerPressed = Helpers.input.ControllerPressed(Buttons.RightTrigger, controller);
                // Equal states, whether both pressed or neither, change nothing; the right trigger
                // alone focuses the joystick, and the left trigger alone focuses the slots.
                if (Helpers.input.ControllerPressed(Buttons.LeftTrigger, controller) == rightTriggerPressed)
                    return;
                if (rightTriggerPressed)
                {
                    gui.pJoystickIcon.set_focus(true);
                    this.joystickPicked = true;
                }
                else
                {
                    gui.pSlotsIcon.set_focus(true);
                    this.slotsPicked = true;
                }
            }
            else
            {
                // With several humans, input is read only in online versus with one participant on
                // side 1, and it comes from the master controller.
                if (!Helpers.session.VersusOnlineMode || 1 != Helpers.session.GetParticipantCount(1))
                    return;
                int master_controller_id = Helpers.session.GetMasterControllerId();
                if (Helpers.input.ControllerPressed(Buttons.Start, master_controller_id))
                    this.done();
                bool rightTriggerPressed = Helpers.input.ControllerPressed(Buttons.RightTrigger, master_controller_id);
                if (Helpers.input.ControllerPressed(Buttons.LeftTrigger, master_controller_id) == rightTriggerPressed)
                    return;
                if (rightTriggerPressed)
                {
                    gui.pJoystickIcon.set_focus(true);
                    this.joystickPicked = true;
                }
                else
                {
                    gui.pSlotsIcon.set_focus(true);
                    this.slotsPicked = true;
                }
            }
        }

        protected sealed override void on_cancel()
        {
            // Touch devices keep side 1's participant id and role but set its controller to
            // -2147483647; other devices call ForceNoHumanParticipant instead.
            if (Helpers.is_multitouch_device)
            {
                GameSession.Configuration configuration = Helpers.session.GetConfiguration(0, 0);
                Helpers.session.SetHumanControllerConfiguration(configuration.participant_id, configuration.participant_role, -2147483647, "default");
            }
            else
                Helpers.session.ForceNoHumanParticipant();
        }
    }
}
