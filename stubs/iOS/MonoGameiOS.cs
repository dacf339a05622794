// Stand-in for the members that only MonoGame's iOS build of Microsoft.Xna.Framework.Game has:
// Game.GetInstance() and the view controller the game runs in (Game.CurrentIOSViewController).
// Here the game runs in a desktop window, so the view controller is a stand-in one.
using System.Reflection;
using Microsoft.Xna.Framework;

namespace UIKit
{
    public static class MonoGameiOSExtensions
    {
        static readonly UIViewController gameViewController = new UIViewController();

        extension(Game)
        {
            /// <summary>The running game (MonoGame keeps it in a non-public static Game.Instance).</summary>
            public static Game GetInstance()
                => (Game)typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
        }

        extension(Game game)
        {
            public UIViewController CurrentIOSViewController => gameViewController;
        }
    }
}
