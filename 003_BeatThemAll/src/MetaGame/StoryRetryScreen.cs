using BeatThemAll.Gameplay;
using CommonLib;
using CommonLib.BinarySerializationAttributes;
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
    /// <summary>
    /// Menu offered when a story stage can be retried. Each of its four entries has its own
    /// handler.
    /// </summary>
    internal sealed class StoryRetryScreen : MenuScreen
    {

        /// <summary>
        /// The meaning of the bool comes from whoever creates the screen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StoryRetryScreen(bool value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void handle_input()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected sealed override void on_cancel()
        {
        }

        /// <summary>
        /// Every entry handler gets the id of the controller that selected it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void on_first_entry_selected(int controllerId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void on_second_entry_selected(int controllerId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void on_third_entry_selected(int controllerId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void on_fourth_entry_selected(int controllerId)
        {
        }
    }
}
