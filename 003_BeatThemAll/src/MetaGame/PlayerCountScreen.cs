/*
 * An internal sealed menu screen that is built from a controller id, either through its
 * constructor or through the static init, which takes the same kind of id. It keeps a
 * masterControllerId beside two bool request flags, one for a new lobby and one for host creation.
 * From MenuScreen it overrides only input handling.
 */
using Microsoft.Xna.Framework;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using CommonLib;
using CommonLib.BinarySerializationAttributes;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.Exceptions;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TouchPanel = Microsoft.Xna.Framework.Input.Touch.TouchPanel;

namespace BeatThemAll.MetaGame
{
    internal sealed class PlayerCountScreen : MenuScreen
    {

        bool newLobbyRequest;
        bool hostCreationRequested;
        int masterControllerId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void init(int controllerId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlayerCountScreen(int controllerId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void handle_input()
        {
        }
    }
}
