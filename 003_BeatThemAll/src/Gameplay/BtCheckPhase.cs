/*
 * Pairs the editable settings of a node that has children, namely a comparison and a phase id,
 * with an instance type under the same tag number.
 */
namespace BeatThemAll.Gameplay;

using CommonLib;

[Tag(25, "check phase")]
public sealed partial class BtCheckPhase : BtNodeData, IBtNodeDataChildren, INamed
{
    [Tag(1)] private BtNodeData[] childArray;
    [Tag(2)] public ComparisonEnum comparison;
    [Tag(3)] public int phaseId;
}

[Tag(25)]
public sealed partial class BtCheckPhaseInstance : BtNodeInstanceBaseWithChildren<BtCheckPhase, BtCheckPhaseInstance>
{
}
