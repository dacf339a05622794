namespace BeatThemAll.Gameplay;

using CommonLib;

[Tag(4, "Move toward target")]
public sealed partial class BtMoveTowardTarget : BtNodeData
{
    [Tag(1, "max duration before failing")] public int maxDuration;
    [Tag(3, "distance tolerance for success")] public FixVec2 tolerance;
    [Tag(4, "success at timer end")] public bool successAtTimerEnd;
    [Tag(5)] public Fix speedFactor;
    [Tag(6)] [Tooltip("If >= 0, overrides aiDistanceToTarget of the Move.")] public Fix overrideDistanceToTarget;
    [Tag(7)] public bool continueWhenOnTarget;
}

[Tag(4)]
public sealed partial class BtMoveTowardTargetInstance : BtNodeInstanceBase<BtMoveTowardTarget, BtMoveTowardTargetInstance>
{
    /// <summary>
    /// Lives on the instance, so each runtime copy keeps its own count apart from the asset.
    /// </summary>
    [Tag(1)] public int timer;
}
