/*
 * A sealed GameScreen whose only state is an int videoId. It has a private start_video step and
 * overrides input handling, GUI update and drawing from GameScreen.
 */
using CommonLib.BinarySerializationAttributes;
using CommonLib;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.EventArgs;
using CommonLib.Exceptions;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using TouchPanel = Microsoft.Xna.Framework.Input.Touch.TouchPanel;

namespace BeatThemAll.MetaGame
{
    public sealed class StartGameVideoScreen : GameScreen
    {

        int videoId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartGameVideoScreen()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void start_video()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void handle_input()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void update_gui()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void draw()
        {
        }
    }
}
