/*
 * A sealed menu screen built on MenuScreen, with a public parameterless constructor and a private
 * fill_menu_entries step. It declares no fields of its own, so all its state lives in the base
 * MenuScreen.
 */
using Microsoft.Xna.Framework;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using CommonLib.BinarySerializationAttributes;
using CommonLib;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.EventArgs;
using CommonLib.Exceptions;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TouchPanel = Microsoft.Xna.Framework.Input.Touch.TouchPanel;

namespace BeatThemAll.MetaGame
{
    public sealed class FreeTrainingScreen : MenuScreen
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FreeTrainingScreen()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void fill_menu_entries()
        {
        }
    }
}
