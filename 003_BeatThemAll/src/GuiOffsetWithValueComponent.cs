/*
 * Pairs data holding a GuiValueEnum value and a Vec2 multiplier, whose tags start at 2, with an
 * instance under tag 69 that keeps no fields.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(69, "Offset with value")]
public sealed partial class GuiOffsetWithValueData : GuiComponentData
{
    [Tag(2)]
    public GuiValueEnum value;
    [Tag(3)]
    public Vec2 multiplier;

}
    
[Tag(69)]
public sealed class GuiOffsetWithValueInstance : GuiComponentInstanceBase<GuiOffsetWithValueData>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiOffsetWithValueData a) { }
}
