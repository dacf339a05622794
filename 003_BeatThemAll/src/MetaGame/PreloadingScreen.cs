/*
 * A loading screen that sits outside the GameScreen hierarchy. It owns its own SpriteBatch, its
 * textures and its font, and it exposes public Update, Draw(dt), NextState and Clean methods for
 * its caller to drive. Its progress is a LoadingState value kept in the state field and written
 * through a private, set-only State property. The private HandleEvent has the (object, EventArgs)
 * shape of an event handler, so it can be attached to events.
 */
using CommonLib.EventArgs;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using CommonLib;
using CommonLib.BinarySerializationAttributes;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.Exceptions;
using System.Runtime.CompilerServices;

namespace BeatThemAll.MetaGame
{
    public sealed class PreloadingScreen
    {

        public enum LoadingState
        {
            FirstScreen,
            Loading,
            Launch,
        }
        LoadingState state;
        /// <summary>
        /// The property has a setter only, so reads have to go to the state field directly.
        /// </summary>
        private LoadingState State
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// Because it is static readonly, only the static constructor or a field initializer can
        /// assign it; until one does, it holds 0.
        /// </summary>
        static readonly float offsetDescription;
        SpriteBatch spriteBatch;
        Texture2D loadingTexture;
        Texture2D leftFillerTexture;
        Texture2D rightFillerTexture;
        Texture2D topFillerTexture;
        Texture2D bottomFillerTexture;
        SpriteFont font;
        bool stateJustBegin;
        bool stateFirstDraw;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PreloadingScreen()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NextState()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginState()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AfterFirstDraw()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Draw(float dt)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clean()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static PreloadingScreen()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleEvent(object sender, EventArgs e)
        {
        }

    }
}
