/*
 * Holds the children of a parallel node and one of three ways to combine their results. Its
 * instance keeps one result per child.
 */
namespace BeatThemAll.Gameplay;

using CommonLib;

[Tag(11, "Parallel")]
public sealed partial class BtParallel : BtNodeData, IBtNodeDataChildren
{
    [Tag(1)] private BtNodeData[] childArray;
    [Tag(2)] public TypeEnum type;

    public enum TypeEnum
    {
        waitForChildrenToFinish,
        succeedsIfOneSucceeds,
        failsIfOneFails,
    }
}

[Tag(11)]
public sealed partial class BtParallelInstance : BtNodeInstanceBaseWithChildren<BtParallel, BtParallelInstance>
{
    [Tag(2)] public ResultEnum[] childResultArray;
}
