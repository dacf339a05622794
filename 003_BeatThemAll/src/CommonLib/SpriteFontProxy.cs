/*
 * Holds a SpriteFont under a path so that its texture can be released through IDisposable.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Graphics;
using System.Runtime.CompilerServices;
namespace CommonLib;

[ProtoRoot(false)]
public sealed class SpriteFontProxy : IDisposable
{
    SpriteFont spriteFont;
    public string Path;

    public SpriteFont SpriteFont
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => spriteFont;
    }

    /// <summary>
    /// Releases only the font's glyph texture, then drops the font, so calling Dispose again does
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
        spriteFont?.Texture.Dispose();
        spriteFont = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SpriteFontProxy()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SpriteFontProxy(string name, Stream stream)
    {

    }
}
