/*
 * Pairs a base offset and a player number with an instance under tag 70 that carries one float,
 * smoothing, from update to update, starting at 0.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(70, "X offset with multiselect")]
[Tooltip("Only for the selection in Character Select screen")]
public sealed class GuiSetOffsetWithMultiSelectData : GuiComponentData
{
    [Tag(1)]
    public float baseOffset;
    [Tag(2)]
    public int playerNum;
    
}

[Tag(70)]
public sealed class GuiSetOffsetWithMultiSelectInstance : GuiComponentInstanceBase<GuiSetOffsetWithMultiSelectData>
{
    private float smoothing;
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetOffsetWithMultiSelectData a) { }
}
