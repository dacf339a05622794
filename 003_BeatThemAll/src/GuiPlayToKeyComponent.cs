/*
 * Pairs data holding a GuiValueEnum value and an array of key ids with an instance under tag 75
 * whose inited flag starts false.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(75, "Play to Key")]
[Tooltip("Should be put on a cutscene object")]
[YamlPreviousName(["GuiSetBackgroundStateData"])]
public sealed class GuiPlayToKeyData : GuiComponentData
{
    [Tag(3)]
    public GuiValueEnum value;

    /// <summary>
    /// Left unset, this array field is null rather than empty.
    /// </summary>
    [Tag(2, "Key ids")]
    [Tooltip("The key and what keyframe it refers to.")]
    public int[] stateKeyArray;
}
    

[YamlPreviousName(["GuiSetBackgroundStateInstance"])]
[Tag(75)]
public sealed class GuiPlayToKeyInstance : GuiComponentInstanceBase<GuiPlayToKeyData>
{
    private bool inited = false;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiPlayToKeyData a) { }
}
