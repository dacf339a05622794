/*
 * Single-player challenge setup screen. It shows a tip, the challenge state of avatar 0, and
 * either a not-enough-tickets message or the start prompt with the ticket or coin price and the
 * number of tickets available. On touch devices, regaining focus puts participant 0 back in the
 * session. join_with_controller sets up participant 0 with the given controller, or with the fixed
 * id -2147483647 in online mode 3. In the other case it waits after the join for challenge text 0
 * to finish editing before writing the challenged-player line.
 */
using CommonLib;
using BeatThemAll;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace BeatThemAll.MetaGame
{
    sealed class TrainingSelectScreen : MenuScreen
    {
        /// <summary>
        /// Fetched once at construction; GetCurrentTipId must return an index inside this array.
        /// </summary>
        string[] tips = SurvivalManager.GetTipList();

        public sealed override void on_regain_focus()
        {
            base.on_regain_focus();
            if (!Helpers.is_multitouch_device)
                return;
            // A session with no human is forced to have none before side 0 is joined, and the join
            // runs whenever the device is multitouch.
            if (Helpers.session.GetHumanCount() == 0)
                Helpers.session.ForceNoHumanParticipant();
            Helpers.session.JoinSession(0);
        }

        public sealed override void update_gui()
        {
            this.add_caption(gui.pCaption, LanguageManager.GetText("Local", "One player"));
            this.add_rich_text(gui.pTipText, this.tips[SurvivalManager.GetCurrentTipId()]);
            // Game type 4 is treated as survival here, which changes the mode name shown and the
            // text category of the prompt.
            bool isSurvivalGameType = SettingsManager.game_type == 4;
            gui.pChallengeIcons1[3].set_data(SurvivalManager.GetChallengeState(Helpers.player_dataset.GetAvatar(0), 1));
            this.add_widget(this.entities[0], gui.pChallengeIcons1[3]);
            if (isSurvivalGameType)
                this.add_rich_text(gui.pChallengeTexts[0], LanguageManager.GetText("SurvivalModeName", "1"));
            else
                gui.pChallengeTexts[0].set_visible(false);
            // With no tickets in pool 1, the warning text is fitted into frame 2a when it exists,
            // or frame 2 otherwise. With menu_scale_x = 1, the two scale limits are 1/800 =
            // 0.00125 and 1/200 = 0.005.
            if (SurvivalManager.GetTicketCount(1) == 0)
            {
                this.add_rich_text(gui.pPlayerReadyText, LanguageManager.GetText("Player", "TicketNotEnought5"));
                if (gui.pPlayerReadyText != null)
                    gui.pPlayerReadyText.set_fit_bounds(gui.pConfigFrame2a != null ? gui.pConfigFrame2a.get_absolute_target_bounds() : gui.pConfigFrame2.get_absolute_target_bounds(), true, false, new float?((float) (1.0 / ((double) this.menu_scale_x * 800.0))), new float?((float) (1.0 / ((double) this.menu_scale_x * 200.0))));
            }
            else
            {
                // The Survival category is used only when avatar 0 accepts challenge 1 and the
                // game type is survival. The PressS/E key is used unless mouse mode is on or
                // entity 0's controller is a keyboard.
                this.add_rich_text(gui.pPlayerReadyText, LanguageManager.GetText(!SurvivalManager.AcceptChallenge(Helpers.player_dataset.GetAvatar(0), 1) ? "Player" : (!isSurvivalGameType ? "Player" : "Survival"), !SettingsManager.mouse_mode && !this.entities[0].controller.is_keyboard ? "PressS/E" : "PressS"));
                this.add_question(gui.pPlayerReadyQuestion);
                this.repeat_blink(gui.pPlayerReadyText, gui.pPlayerReadyText.get_text_size());
                this.repeat_blink(gui.pPlayerReadyQuestion, gui.pPlayerReadyQuestion.get_text_size());
                // Price text: free on a rookie day, a fixed 10 tickets when challenge 1 has no
                // failures, and otherwise the continue price in coins.
                if (SurvivalManager.IsRookieDay())
                    this.add_rich_text(gui.pTicketCountText, LanguageManager.GetText("Player", "FreeRookieDay5"));
                else if (this.GetChallengeFailCount(1, 1) == 0)
                    this.add_rich_text(gui.pTicketCountText, LanguageManager.GetText("Player", "TicketPrice4", "{COLOR=LIGHT_BLUE_1}10{COLOR}"));
                else
                    this.add_rich_text(gui.pTicketCountText, LanguageManager.GetText("Player", "CoinPrice4", "{COLOR=LIGHT_BLUE_1}" + SurvivalManager.GetContinuePrice(1, 1)));
                this.add_widget(this.entities[0], gui.pTicketCoin);
                // The player's own ticket count is shown only when there are enough human players
                // and a player can use all tickets; otherwise, the pool 1 count is shown.
                this.add_rich_text(gui.pTicketCountText2, LanguageManager.GetText("Player", "Available3", (!SettingsManager.enough_human_player || !SurvivalManager.HumanPlayerCanUseAllTickets() ? SurvivalManager.GetTicketCount(1) : SurvivalManager.GetPlayerTicketCount(this.entities[0].controller.player_id)).ToString()));
            }
        }

        void join_with_controller(int controllerId)
        {
            // Captured by the lambdas below, so both the wait and the new text target challenge
            // text 0.
            int index = 0;
            // Online mode 3 joins with the fixed id and skips the keyboard, controller and
            // character slot setup, as well as the challenge text update.
            if (SettingsManager.online_game_mode == 3)
            {
                Helpers.session.SetHumanControllerConfiguration(0, 0, -2147483647, "default");
                Helpers.session.JoinSession(0);
                init.player_count = 1;
            }
            else
            {
                Helpers.player_dataset.SetKeyboardMode(true);
                init.player_count = 1;
                Helpers.session.SetHumanControllerConfiguration(0, 0, controllerId, "default");
                Helpers.session.SetCurrentController(1, 0, controllerId, 0);
                Helpers.player_dataset.SetCurrentPlayer(0, Helpers.player_dataset.GetCurrentCharacterSlotId(0));
                Helpers.session.JoinSession(0);
                // The text is written only after challenge text 0 reports an edit progress of
                // exactly 1; its progress is then reset to 0 before the new text goes in.
                Animation.Do(Helpers.action_manager.AssertCondition(() => gui.pChallengeTexts[index].get_edit_progress() == 1.0f), () =>
                {
                    gui.pChallengeTexts[index].set_edit_progress(0.0f);
                    this.add_text(gui.pChallengeTexts[index], string.Format(LanguageManager.GetText("Survival", "ChallengedPlayerY"), Helpers.player_profile.GetOnlineName()));
                });
            }
        }
    }
}
