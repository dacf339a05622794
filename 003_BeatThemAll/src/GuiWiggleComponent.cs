/*
 * Pairs a Vec2 amplitude and a frequency in hertz with an instance under tag 74 that keeps no
 * fields; at 2 Hz, one cycle lasts 0.5 seconds.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(74, "Wiggle")]
public sealed partial class GuiWiggleData : GuiComponentData
{
    [Tag(1)]
    public Vec2 amplitude;
    
    [Tag(2)]
    [Tooltip("In Hz")]
    public float frequency;
    
}

[Tag(74)]
public sealed class GuiWiggleInstance : GuiComponentInstanceBase<GuiWiggleData>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiWiggleData a) { }
}
