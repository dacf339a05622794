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
        get;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {

    }

    /// <summary>
    /// Set a technique taken from Techniques. An EffectTechnique belongs to the Effect that created
    /// it, and MonoGame applies its passes through that effect.
    /// </summary>
    public EffectTechnique CurrentTechnique
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {

        }
    }

    public EffectTechniqueCollection Techniques
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShaderProxy()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShaderProxy(string name, Stream stream)
    {

    }
}
