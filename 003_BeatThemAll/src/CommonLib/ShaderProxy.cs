/*
 * Wraps a MonoGame Effect built from a stream, so it can be named, reached through a path and
 * released as one disposable object.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Graphics;
using System.Runtime.CompilerServices;
namespace CommonLib;

[ProtoRoot(false)]
public sealed class ShaderProxy : IDisposable
{
    Effect effect;
    public string Path;

    public Effect Effect
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => effect;
    }

    /// <summary>
    /// The field is nulled after disposing, so a second Dispose does nothing, and Effect and
    /// Techniques then return null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
        effect?.Dispose();
        effect = null;
    }

    public EffectTechnique CurrentTechnique
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            effect.CurrentTechnique = value;
        }
    }

    public EffectTechniqueCollection Techniques
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => effect?.Techniques;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShaderProxy()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShaderProxy(string name, Stream stream)
    {
        // The stream holds the compiled (MGFX) effect.
        using var bytes = new MemoryStream();
        // Effect's constructor takes the whole bytecode as an array, so the stream is read from
        // its current position to the end into memory first; the stream itself is left open for
        // the caller.
        stream.CopyTo(bytes);
        effect = new Effect(BeatThemAll.global_content.graphicsDevice, bytes.ToArray());
        effect.Name = name;
    }
}
