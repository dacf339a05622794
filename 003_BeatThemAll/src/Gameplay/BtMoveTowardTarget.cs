/*
 * Moves an AI character each tick toward a spot beside its target, reporting failed, succeeded or
 * running. The data class holds limits set in the editor, and the instance keeps only a tick
 * counter. internal_update reads the character, the target and the direction through the
 * controller that reset stored. It uses walk to apply the movement.
 */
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
    [Tag(1)] public int timer;

    /// <summary>
    /// Walks toward the target until the gap between the two hurt boxes is the wanted distance
    /// (within tolerance), then faces it and succeeds. Past maxDuration it fails, or succeeds with
    /// successAtTimerEnd.
    /// </summary>
    protected override ResultEnum internal_update(BtMoveTowardTarget data)
    {
        if (this.TargetCharacter == null)
        {
            return ResultEnum.failed;
        }

        // The spacing is measured between hurt box edges. With an override of 1 and widths of 2
        // and 4, reach is 1 + 3 = 4.
        var reach = data.overrideDistanceToTarget + (this.Character.HurtBox.Width + this.TargetCharacter.HurtBox.Width) / 2;
        var toTarget = this.TargetCharacter.Position.xy - this.Character.Position.xy;
        // With the target 10 units to the right and DirectionTowardTarget at 1, toSpot.x is 10 - 4
        // = 6, so the character walks toward a point 4 units short of the target.
        var toSpot = new FixVec2(toTarget.x - this.DirectionTowardTarget * reach, toTarget.y);
        if (Fix.Abs(toSpot.x) <= data.tolerance.x && Fix.Abs(toSpot.y) <= data.tolerance.y)
        {
            this.Character.Behav.Direction = this.DirectionTowardTarget < 0 ? Directions.Left : Directions.Right;
            return ResultEnum.succeeded;
        }

        // The counter only advances when maxDuration is above 0, so 0 means no limit. This test
        // comes after the on-target test, so arriving on the last tick still succeeds.
        if (data.maxDuration > 0 && ++this.timer >= data.maxDuration)
        {
            return data.successAtTimerEnd ? ResultEnum.succeeded : ResultEnum.failed;
        }

        // walk normalizes toSpot, so the speed depends on speedFactor alone and not on how far
        // away the spot is.
        this.walk(toSpot, data.speedFactor);
        return ResultEnum.running;
    }
}
