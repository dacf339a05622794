/*
 * Wraps a Texture2D decoded from a stream on the shared graphics device. It exposes the texture's
 * size and converts implicitly to Texture2D where one is expected.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Graphics;
using System.Runtime.CompilerServices;
namespace CommonLib;

[ProtoRoot(false)]
public sealed class TextureProxy : IDisposable
{
    Texture2D texture;

    public Texture2D Texture
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => texture;
    }

    /// <summary>
    /// Width and Height read 0 when no texture is loaded or after Dispose.
    /// </summary>
    public int Width
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => texture?.Width ?? 0;
    }

    public int Height
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => texture?.Height ?? 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
        texture?.Dispose();
        texture = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TextureProxy()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TextureProxy(string name, Stream stream)
    {
        // FromStream decodes the image data into a new GPU texture.
        texture = Texture2D.FromStream(BeatThemAll.global_content.graphicsDevice, stream);
        texture.Name = name;
    }

    /// <summary>
    /// A null proxy converts to null rather than throwing.
    /// </summary>
    public static implicit operator Texture2D(TextureProxy proxy) => proxy?.texture;
}
