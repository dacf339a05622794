/*
 * An internal sealed menu screen that overrides input, drawing, cancel and focus regain from
 * MenuScreen. It keeps an isFinished flag and an int-valued SelectorMenuEntry for difficulty. The
 * using static import of SurvivalResultScreen brings that class's static members and nested types
 * into scope without the class prefix.
 */
using BeatThemAll.Gameplay;
using CommonLib.BinarySerializationAttributes;
using CommonLib;
using Microsoft.Xna.Framework;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.EventArgs;
using CommonLib.Exceptions;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using static BeatThemAll.MetaGame.SurvivalResultScreen;

namespace BeatThemAll.MetaGame
{
    internal sealed class StageSelectScreen : MenuScreen
    {

        bool isFinished;
        /// <summary>
        /// This is typed SelectorMenuEntry&lt;int&gt;, so its options and callbacks work on ints.
        /// </summary>
        SelectorMenuEntry<int> difficultyMenuEntry;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StageSelectScreen()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void handle_input()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void draw()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected sealed override void on_cancel()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void on_regain_focus()
        {
        }
    }
}
