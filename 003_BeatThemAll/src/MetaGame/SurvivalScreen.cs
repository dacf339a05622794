/*
 * An internal, sealed, partial menu screen. It keeps lists of hint titles and hint texts, a
 * general-rules string and an int hiScoreMax. Besides its focus-regain, GUI and input overrides,
 * it offers a public reset_seed_and_menu_entries.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using BeatThemAll.Gameplay;
using BeatThemAll.MetaGame;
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
    internal sealed partial class SurvivalScreen : MenuScreen
    {

        List<string> hintTitleList;
        List<string> hintTextList;
        string hintGeneralRules;

        int hiScoreMax;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurvivalScreen()
        {
        }

        /// <summary>
        /// This is public, unlike the overrides' helpers, so code outside the screen can call it
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void reset_seed_and_menu_entries()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void on_regain_focus()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void update_gui()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void handle_input()
        {
        }
    }
}
