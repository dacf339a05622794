using Microsoft.Xna.Framework.Input;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The attract demo the title opens once it has been idle: it runs the game mode from the
    /// demo. Start, or the end of program.demoConfig's timer, brings the title back.
    /// </summary>
    sealed class DemoScreen : MenuScreen
    {
        /// <summary>
        /// The demo's game starts on the screen's first frame. Start is read on every frame, as the
        /// demo's own screens stand above this one.
        /// </summary>
        public sealed override void update()
        {
            if (this.first_refresh)
                Helpers.game.Run(init.game_mode, true);
            base.update();
            if (!this.to_be_removed && Helpers.input.ButtonPressed(Buttons.Start))
                program.end_demo();
        }
    }
}
