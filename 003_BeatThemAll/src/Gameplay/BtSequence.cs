namespace BeatThemAll.Gameplay;

using CommonLib;

[Tag(3, "Sequence")]
public sealed partial class BtSequence : BtNodeData, IBtNodeDataChildren
{
    [Tag(1)] private BtNodeData[] childArray;
    [Tag(2, "continue on failure and always succeeds")] public bool continueOnFailure;
    [Tag(3)] public int synchronisePeriod;
}

[Tag(3)]
public sealed partial class BtSequenceInstance : BtNodeInstanceBaseWithChildren<BtSequence, BtSequenceInstance>
{
    /// <summary>
    /// Kept on the instance between updates, apart from the settings on the data.
    /// </summary>
    [Tag(2)] public int childIndex;

    /// <summary>
    /// Runs the children one after the other: on to the next when one succeeds, succeeded when the
    /// last has, failed when one fails (unless continueOnFailure). The child that starts is reset.
    /// </summary>
    protected override ResultEnum internal_update(BtSequence data)
    {
        using (PoolList<BtNode_s>.Borrow(out var children))
        {
            data.collect_children(children, this);
            if (children.Count == 0)
            {
                return ResultEnum.succeeded;
            }

            var result = children[this.childIndex].instance.update(children[this.childIndex].data);
            if (result == ResultEnum.running)
            {
                return ResultEnum.running;
            }

            if (result == ResultEnum.failed && !data.continueOnFailure)
            {
                this.childIndex = 0;
                children[0].reset();
                return ResultEnum.failed;
            }

            this.childIndex = (this.childIndex + 1) % children.Count;
            children[this.childIndex].reset();
            return this.childIndex == 0 ? ResultEnum.succeeded : ResultEnum.running;
        }
    }
}
