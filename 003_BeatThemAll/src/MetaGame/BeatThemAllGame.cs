using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeatThemAll.MetaGame {
    /// <summary>
    /// The game's window: owns the graphics device and drives the program loop.
    /// </summary>
    public class BeatThemAllGame : Game {
        public GraphicsDeviceManager graphics;

        public BeatThemAllGame() {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Assets";
            IsMouseVisible = true;
        }

        protected override void Draw(GameTime gameTime) {
            GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }
    }
}
