/*
 * An internal sealed GameScreen that holds a public SurvivalResult, an int resultId and
 * list-scroll state. It has a private update_texts step and overrides GUI update and input
 * handling.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using CommonLib.BinarySerializationAttributes;
using CommonLib;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.EventArgs;
using CommonLib.Exceptions;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Graphics;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using TouchPanel = Microsoft.Xna.Framework.Input.Touch.TouchPanel;

namespace BeatThemAll.MetaGame
{
    internal sealed class SurvivalHistoryScreen : GameScreen
    {
        public SurvivalResult result;
        int resultId;
        bool autoScroll;
        /// <summary>
        /// The same four scroll fields appear on SurvivalResultScreen and its NewEnemyPopup;
        /// SurvivalResultScreen's static update_encounter_panel takes a height and a scroll passed
        /// by ref.
        /// </summary>
        float listScroll;
        float scrollHeight;
        float listScrollSpd;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void update_texts()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurvivalHistoryScreen()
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
