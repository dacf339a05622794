/*
 * Holds a FunctionData and a continuous-check flag for a node with children. Its instance, under
 * tag 28, caches whether the condition held.
 */
namespace BeatThemAll.Gameplay;

using CommonLib;

[Tag(28, "function decorator")]
public sealed partial class BtFunctionDecorator : BtNodeData, IBtNodeDataChildren, INamed
{
    [Tag(1)] private BtNodeData[] childArray;
    [Tag(2)] public FunctionData function;
    [Tag(3)] public bool checkContinuously;
}

[Tag(28)]
public sealed partial class BtFunctionDecoratorInstance : BtNodeInstanceBaseWithChildren<BtFunctionDecorator, BtFunctionDecoratorInstance>
{
    [Tag(2)] public bool conditionValid;
}
