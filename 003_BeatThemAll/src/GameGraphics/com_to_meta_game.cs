/*
 * Forwards the session start, gameplay drawing, and main render target setup and presentation
 * calls, with unchanged arguments, to the class of the same name in BeatThemAll.MetaGame, so
 * graphics code can reach them through this namespace.
 */
using BeatThemAll.Gameplay;
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Runtime.CompilerServices;

namespace BeatThemAll.GameGraphics
{
    public static class com_to_meta_game
    {
        public static GameDrawer mainGameDrawer;

        public static GameDrawer ForFriends_MainGameDrawer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Read from the MetaGame class on every access, so it is not tied to the
                // mainGameDrawer field above.
                return BeatThemAll.MetaGame.com_to_meta_game.ForFriends_MainGameDrawer;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void start_session(bool fromScriptedBonus)
        {
            BeatThemAll.MetaGame.com_to_meta_game.start_session(fromScriptedBonus);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void draw_gameplay(GameState state, float overdrawDt, float alpha)
        {
            BeatThemAll.MetaGame.com_to_meta_game.draw_gameplay(state, overdrawDt, alpha);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void setup_mainRenderTarget()
        {
            BeatThemAll.MetaGame.com_to_meta_game.setup_mainRenderTarget();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void draw_mainRenderTarget_on_backBuffer()
        {
            BeatThemAll.MetaGame.com_to_meta_game.draw_mainRenderTarget_on_backBuffer();
        }
    }
}
