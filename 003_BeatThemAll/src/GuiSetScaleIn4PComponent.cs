using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(85, "set scale in 4P")]
public sealed partial class GuiSetScaleIn4PData : GuiComponentData
{
    /// <summary>
    /// No initializer, so an unset scale is 0, not 1.
    /// </summary>
    [Tag(1)]
    public float scale;
}

[Tag(85)]
public sealed class GuiSetScaleIn4PInstance : GuiComponentInstanceBase<GuiSetScaleIn4PData>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetScaleIn4PData a) { }
}
