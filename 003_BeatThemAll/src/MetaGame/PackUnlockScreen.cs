/*
 * A sealed GameScreen that holds a pack id and a private int timer, and overrides only input
 * handling from GameScreen.
 */
using CommonLib;
using CommonLib.BinarySerializationAttributes;
using Microsoft.Xna.Framework.Graphics;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.EventArgs;
using CommonLib.Exceptions;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Input;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using TouchPanel = Microsoft.Xna.Framework.Input.Touch.TouchPanel;
using BeatThemAll.Gameplay;

namespace BeatThemAll.MetaGame
{
    public sealed class PackUnlockScreen : GameScreen
    {
        /// <summary>
        /// Public, so the code that creates the screen can set the pack id after construction; it
        /// is declared as a float.
        /// </summary>
        public float packId;
        int timer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PackUnlockScreen()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void handle_input()
        {
        }
    }
}
