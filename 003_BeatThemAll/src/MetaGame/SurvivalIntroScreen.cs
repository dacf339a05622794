/*
 * Menu screen that releases itself as soon as Start is pressed or a touch goes down, and overrides
 * nothing else.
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
    sealed class SurvivalIntroScreen : MenuScreen
    {
        public sealed override void handle_input()
        {
            if (Helpers.input.ButtonPressed(Buttons.Start) || Helpers.is_touch_down())
                this.release();
        }
    }
}
