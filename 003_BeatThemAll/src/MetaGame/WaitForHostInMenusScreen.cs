/*
 * Message box shown while waiting on the host. It displays the game's session message and a back
 * prompt, and closes on Back, on B, or on a touch on a button. Closing runs on_cancel, then
 * release, then tells SettingsManager that the message box action is done.
 */
using CommonLib;
using BeatThemAll;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BeatThemAll.MetaGame
{
    public sealed class WaitForHostInMenusScreen : MessageBoxScreen
    {
        public sealed override void handle_input()
        {
            if (Helpers.input.ButtonPressed(Buttons.Back) || Helpers.input.ButtonPressed(Buttons.B))
            {
                this.on_cancel();
                this.release();
                SettingsManager.MessageBoxScreenActionDone();
            }
            else
            {
                // Touches count only on a fresh press without movement and while an element is
                // selected.
                if (Helpers.is_touch_moved() || !Helpers.is_touch_down() || this.gui.last_selected_element == null)
                    return;
                if (Helpers.input.GetFirstTouchedButtonDown() != null)
                {
                    this.on_cancel();
                    this.release();
                    SettingsManager.MessageBoxScreenActionDone();
                }
                else
                {
                    // A touch on no button clears the pressed flag and the selection instead of
                    // closing the box.
                    this.gui.last_selected_element.essentials.pressed_by_mouse_touch = false;
                    this.gui.last_selected_element = null;
                }
            }
        }

        public sealed override void update_gui()
        {
            string sessionMessage = this.game.getSessionMessage();
            this.add_caption(gui.pQuitCaption, LanguageManager.GetText("Player", "PleaseWait"), gui.KeyboardMode);
            this.add_rich_text(gui.pQuitText, sessionMessage, gui.KeyboardMode);
            int controller_id = Helpers.session.GetController(0, 0);
            // Without a side 1 controller, the receipt text and icon are added without a
            // controller id; otherwise they get that controller's id.
            if (controller_id == -1)
            {
                this.add_rich_text(gui.pQuitReceiptText, LanguageManager.GetText("Generic", "BackReception"));
                this.add_widget_low(gui.pQuitIconReceipt);
            }
            else
            {
                this.add_rich_text(gui.pQuitReceiptText, LanguageManager.GetText("Generic", "BackReception"), controller_id);
                this.add_widget_low(gui.pQuitIconReceipt, controller_id);
            }
            this.add_rich_text(gui.pBackRichText, ControlsManager.GetMappingText(this.entities[0].mappings, Mapping.ID.MENU_BACK, Helpers.controller_icon_manager.IsActiveControllerSilenced()));
            this.add_widget(gui.pBackIcon);
        }
    }
}
