/*
 * Menu screen that reacts to Start, a touch or Back, using a persisted flag to tell a first visit
 * from later ones. On the first confirm or back, it stores the flag, may start precompiling on the
 * title screen, and after a fixed delay either runs the game (confirm) or steps back through
 * screens according to the player count (back). On later visits, confirm only closes the screen
 * and Back is ignored.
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
    sealed class SurvivalCustomScreen : MenuScreen
    {
        /// <summary>
        /// Evaluated once when the screen object is constructed, not on each frame.
        /// </summary>
        readonly GameCondition.Constant hasBonus = GameCondition.create_bool_constant(SurvivalManager.PlayerHasTotalGameBonus());

        public sealed override void handle_input()
        {
            // Both checks can fire in one frame. On a first visit, proceed(0) sets the flag, so
            // the following proceed(-1) finds it set and returns without scheduling a second
            // action.
            if (Helpers.input.ButtonPressed(Buttons.Start) || Helpers.is_touch_down())
                this.proceed(0);
            if (!Helpers.input.ButtonPressed(Buttons.Back))
                return;
            this.proceed(-1);
        }

        void proceed(int a)
        {
            if (Helpers.persistent_data.GetBool("ScreenController.survival_custom_screen_done", false))
            {
                if (a != 0)
                    return;
                this.done();
            }
            else
            {
                Helpers.persistent_data.SetBool("ScreenController.survival_custom_screen_done", true);
                if (Helpers.is_demo)
                    ScreenController.SetCharacterSelectScreenChallenge(0);
                // Precompiling is scheduled only when the session player has a level of zero or
                // more in challenge 1.
                if (SurvivalManager.GetChallengeState(Helpers.session_player_id, 1).level >= 0)
                    Action.delay_fixed(0.1f, ((TitleScreen)Helpers.menu_manager.GetMenuScreen(ScreenEnum.TitleScreen)).BeginPreCompiling);
                // The parameter a is captured by the delayed lambda, so its value decides the
                // branch when the delay expires.
                Action.delay_fixed(ScreenController.delay_before_going_back_to_zero, () =>
                {
                    // Steps back once, and only when no screen change is already pending.
                    if (ScreenController.screen_change == 0)
                        ScreenController.Back();
                    if (a != 0)
                    {
                        if (a == -1)
                        {
                            // With one player, the help-to-intro transition runs before two
                            // further Back steps; with two players, only the two Back steps run;
                            // any other count does nothing.
                            switch (Helpers.game.GetPlayerCount())
                            {
                                case 1:
                                    this.OperateTransitionFrom(ScreenEnum.HelpScreen_Gamepad_Survival, ScreenEnum.SurvivalIntroScreen, false);
                                    ScreenController.Back();
                                    ScreenController.Back();
                                    return;
                                case 2:
                                    ScreenController.Back();
                                    ScreenController.Back();
                                    return;
                                default:
                                    return;
                            }
                        }
                    }
                    else
                        Helpers.game.Run(init.game_mode, false);
                });
            }
        }
    }
}
