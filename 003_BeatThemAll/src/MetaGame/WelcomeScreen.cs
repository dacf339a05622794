using Microsoft.Xna.Framework.Input;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// Shown before the title on a start without a save (TitleScreen.update_gui). Start goes on to
    /// the title.
    /// </summary>
    sealed class WelcomeScreen : MenuScreen
    {
        public sealed override void update_gui()
        {
            this.add_caption(gui.pCaption, LanguageManager.GetText("Menu", "Welcome"));
        }

        /// <summary>
        /// The new save is written and counted, so the title does not send here again.
        /// </summary>
        public sealed override void handle_input()
        {
            if (!Helpers.input.ButtonPressed(Buttons.Start))
                return;
            program.save_save_game();
            Helpers.persistent_data.SetInt("loaded_save_count", 1);
            this.release();
        }
    }
}
