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
}
