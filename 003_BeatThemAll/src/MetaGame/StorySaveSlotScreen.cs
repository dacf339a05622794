/*
 * An internal sealed menu screen that overrides focus regain and input handling from MenuScreen
 * and has a private on_slot_selected handler. Nested inside it is a second sealed menu screen,
 * DifficultyPopupScreen, which has its own input handling and GUI update.
 */
using CommonLib;
using CommonLib.BinarySerializationAttributes;
using Microsoft.Xna.Framework;
using BeatThemAll.Gameplay;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.EventArgs;
using CommonLib.Exceptions;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Vector2 = Microsoft.Xna.Framework.Vector2;

namespace BeatThemAll.MetaGame
{
    internal sealed class StorySaveSlotScreen : MenuScreen
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StorySaveSlotScreen()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void on_regain_focus()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void handle_input()
        {
        }

        /// <summary>
        /// Takes an int controllerId, the same shape as the selectedAction handlers that
        /// StoryRetryScreen gives its menu entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void on_slot_selected(int controllerId)
        {
        }

        /// <summary>
        /// Public and nested, so outside code refers to it as
        /// StorySaveSlotScreen.DifficultyPopupScreen.
        /// </summary>
        public sealed class DifficultyPopupScreen : MenuScreen
        {

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DifficultyPopupScreen()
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
        }
    }
}
