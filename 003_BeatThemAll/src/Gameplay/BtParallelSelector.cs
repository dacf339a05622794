/*
 * Holds a parallel selector's children, a loop flag and a loop duration. Its instance keeps a
 * timer and the index of the running child.
 */
namespace BeatThemAll.Gameplay;

using CommonLib;

[Tag(7, "Parallel Selector")]
public sealed partial class BtParallelSelector : BtNodeData, IBtNodeDataChildren
{
    [Tag(1)] private BtNodeData[] childArray;
    [Tag(2)] public bool loop;
    [Tag(3)] public int loopDuration;
}

[Tag(7)]
public sealed partial class BtParallelSelectorInstance : BtNodeInstanceBaseWithChildren<BtParallelSelector, BtParallelSelectorInstance>
{
    [Tag(2)] public int timer;
    [Tag(3)] public int runningChildId;
}
