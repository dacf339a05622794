/*
 * Holds the settings of a node with children: one of seven TypeEnum cases, a reference X distance,
 * and whether to check continuously. The instance type shares tag 24 and keeps a conditionValid
 * flag as its only per-run state.
 */
namespace BeatThemAll.Gameplay;

using CommonLib;

[Tag(24, "check target")]
public sealed partial class BtCheckTargetDecorator : BtNodeData, IBtNodeDataChildren, INamed
{
    [Tag(1)] private BtNodeData[] childArray;
    [Tag(2)] public TypeEnum type;
    [Tag(3)] public bool checkContinuously;
    [Tag(4)] public Fix refXDistance;

    public enum TypeEnum
    {
        back,
        advancingOnSameLine,
        advancingOnOtherLine,
        sameLineFar,
        sameLineClose,
        otherLineFar,
        otherLineClose,
    }
}

[Tag(24)]
public sealed partial class BtCheckTargetInstance : BtNodeInstanceBaseWithChildren<BtCheckTargetDecorator, BtCheckTargetInstance>
{
    [Tag(2)] public bool conditionValid;
}
