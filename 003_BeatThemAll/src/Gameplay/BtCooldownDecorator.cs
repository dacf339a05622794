/*
 * Stores the cooldown settings of a node with children, including durations and when to set or
 * update the timer. The matching instance, under tag 29, keeps the running timer and whether it is
 * currently updating its child.
 */
namespace BeatThemAll.Gameplay;

using CommonLib;

[Tag(29, "cooldown decorator")]
public sealed partial class BtCooldownDecorator : BtNodeData, IBtNodeDataChildren
{
    [Tag(1)] private BtNodeData[] childArray;
    [Tag(2)] public int cooldownDuration;
    [Tag(3)] [Tooltip("If true, the cooldown is active when the child behavior succeeds.")] public bool setTimerOnSuccess;
    [Tag(4)] public bool updateTimerWhenChildRunning;
    [Tag(5)] public int initialCooldownDuration;
}

[Tag(29)]
public sealed partial class BtCooldownDecoratorInstance : BtNodeInstanceBaseWithChildren<BtCooldownDecorator, BtCooldownDecoratorInstance>
{
    /// <summary>
    /// Per-instance counter, so two trees built from the same data keep separate cooldowns.
    /// </summary>
    [Tag(2)] public int timer;
    [Tag(3)] public bool isUpdatingChild;
}
