/*
 * Holds a wait duration plus an extra random amount. The instance keeps the elapsed timer.
 */
namespace BeatThemAll.Gameplay;

using CommonLib;

[Tag(2, "Wait")]
public sealed partial class BtWait : BtNodeData
{
    [Tag(1)] public int duration;
    [Tag(2, "duration added random")] public int durationAddedRandom;
}

[Tag(2)]
public sealed partial class BtWaitInstance : BtNodeInstanceBase<BtWait, BtWaitInstance>
{
    [Tag(1)] public int timer;
}
