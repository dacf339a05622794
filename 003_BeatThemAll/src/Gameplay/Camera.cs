/*
 * Camera for the 2D level view. update follows gotoTarget along one scroll axis with damped
 * smoothing. In single-player it can also shift x ahead toward the nearest enemy. It eases the
 * view size toward the target's sizeY and recovers after a freeze, then writes the viewport,
 * orthographic projection and view matrices into LevelInstance.level. update_ortho does the same
 * matrix writes, with optional one-unit shifts. In both, _inv_view_fix_mat is taken from the
 * _view_mat left by the previous write, because _view_mat is rebuilt only afterwards.
 */
using System;
using CommonLib;
using Math = System.Math;
using Quaternion = Microsoft.Xna.Framework.Quaternion;

namespace BeatThemAll.Gameplay;

public sealed partial class Camera
{
    /// <summary>
    /// count is the number of real modes, not a mode.
    /// </summary>
    public enum ScrollingDirectionEnum
    {
        horizontal,
        vertical,
        vertical_no_downward,
        vertical_no_upward,
        count,
    }

    public sealed class Target
    {
        [Tag(1)] public FixVec2 position;
        [Tag(2)] public Fix sizeY;
        /// <summary>
        /// update multiplies the smoothed speed by this value raised to RenderTimeStep.time_factor.
        /// </summary>
        [Tag(3)] [Tooltip("In percent of the old position kept. Lower values mean more damping.")] [Drag(0.1f, 0, 2)] public Fix dampingFactor;
        /// <summary>
        /// 0 means no speed cap.
        /// </summary>
        [Tag(4)] [Drag(0.1f, 0, 2)] public Fix maxSpeed;
        [Tag(5)] public AssetRef_s<CharacterData> character;
        [Tag(6)] public bool trackAnyEnemy;
        [Tag(7)] public FixVec2 characterTrackingOffset;
    }

    /// <summary>
    /// Scroll position in unscaled units; z is never changed by update.
    /// </summary>
    [Tag(1)] public FixVec3 position;
    /// <summary>
    /// Smoothed position that lags behind the raw target position; update copies it into position
    /// unless a freeze recovery is running.
    /// </summary>
    [Tag(2)] public FixVec3 intermediatePosition;
    [Tag(3)] public Fix sizeY;
    [Tag(4)] public Target gotoTarget;
    /// <summary>
    /// Frames left in the after-freeze recovery; update counts it down.
    /// </summary>
    [Tag(5)] public int afterFreezeTimer;
    [Tag(6)] public Fix freezeZoomCoef;
    [Tag(7)] public FixVec2 freezeOffset;
    [Tag(8)] public Fix freezeSpeed;
    [Tag(9)] public ScrollingDirectionEnum scrollingDirection;
    /// <summary>
    /// Share, from 0 to 1, of the enemy look-ahead offset applied to the horizontal position.
    /// </summary>
    [Tag(10)] public Fix offsetFactor;
    /// <summary>
    /// x of the target at the last anchoring; drift from it decides whether offsetFactor grows,
    /// shrinks or is re-derived.
    /// </summary>
    [Tag(11)] public Fix previousTargetPosXWithoutOffset;
    [Tag(12)] [Tooltip("To simulate the arena behavior in vertical mode (Stage2_1), used by scripting.")] public Fix maxHeight;
    [Tag(13)] public Fix minHeight;
    /// <summary>
    /// While positive, update snaps straight to the target each frame and decrements it.
    /// </summary>
    [Tag(14)] public int gotoNoneSmoothingTimer;
    /// <summary>
    /// Extra speed added to the smoothing step; it grows with skipped frames and is cleared once
    /// the camera stops moving.
    /// </summary>
    [Tag(15)] public Fix accelerationFactor;

    // Others are quite useless.
    [Tag(1000)] public Vec2 _rotation;
    [Tag(1001)] public Fix distanceOffset;
    [Tag(1002, "Vertical Fov")] public float verticalFov;
    [Tag(1003)] public bool doUpdate;

    public static Fix orthoDefaultDistance;

    public FixVec2 LevelSpacePosition
    {
        get
        {
            // Level-space coordinates are position scaled by point_zero_one_five; z is dropped.
            return (position * Fix.point_zero_one_five).xy;
        }
    }

    public Vec3 FloatPosition
    {
        get
        {
            return position.xy.ToVec3();
        }
    }

    public void set_position(FixVec2 point)
    {
        // Subtracts one unit on each axis and keeps z, so (100, 50) stores (99, 49).
        position = new FixVec3(point.x - 1, point.y - 1, position.z);
    }

    public Vec2 FloatSize
    {
        get
        {
            return Size.ToVec2();
        }
    }

    public FixVec2 Size
    {
        get
        {
            // Width follows the viewport aspect ratio: sizeY 270 at 16:9 gives 480 by 270.
            return new FixVec2(sizeY * LevelInstance.level.Setup._viewport.AspectRatio, sizeY);
        }
    }

    public BoundingBox2d_s LevelSpaceBounds
    {
        get
        {
            // Box centred on the unscaled position: at x 100 with width 480 it spans 100 - 240 to
            // 100 + 240.
            var halfSize = Size / 2;
            var p = position.xy;
            return new BoundingBox2d_s(p.x - halfSize.x, p.y - halfSize.y, p.x + halfSize.x, p.y + halfSize.y);
        }
    }

    /// <summary>
    /// shiftVertical and shiftHorizontal move the vertical and horizontal projection bounds by one
    /// unit.
    /// </summary>
    public void update_ortho(bool shiftVertical = true, bool shiftHorizontal = true)
    {
        // Near and far planes are fixed at 1 and 100.
        var _size = Size;
        LevelInstance.level._viewport.Position = LevelSpacePosition.ToVec2();
        LevelInstance.level._viewport.Size = _size.ToVec2();
        LevelInstance.level._proj_mat = Mat4.CreateOrthographicOffCenter(
            -_size.x / 2 + (shiftHorizontal ? 1 : 0),
            _size.x / 2 + (shiftHorizontal ? 1 : 0),
            -_size.y / 2 + (shiftVertical ? 1 : 0),
            _size.y / 2 + (shiftVertical ? 1 : 0),
            1,
            100
        );
        LevelInstance.level._inv_proj_mat = Matrix4x4.Identity; // Not used anyway.
        LevelInstance.level._inv_view_fix_mat = LevelInstance.level._view_mat.TRS_inverted; // view_mat not inverted.
        LevelInstance.level._inv_view_fix_mat *= Matrix4x4.Scale(sizeY * Fix.point_zero_one_five);
        LevelInstance.level._view_mat = Mat4.CreateFromTRS_correct(-position.ToVec3(), Quaternion.Identity, 1);
        LevelInstance.level._view_fix_mat = Matrix4x4.Identity;
        LevelInstance.level._view_fix_mat *= Matrix4x4.Translate(position);
        LevelInstance.level._view_fix_mat *= Matrix4x4.Scale(sizeY * Fix.point_zero_one_five);
    }

    public void update()
    {
        // The two one-way vertical modes skip all tracking and the matrix writes below.
        if((scrollingDirection == ScrollingDirectionEnum.horizontal) || (scrollingDirection == ScrollingDirectionEnum.vertical))
        {
            var target = gotoTarget;
            if(target != null)
            {
                var previousPosition = position;

                // Look-ahead tuning: offsets are limited to 40 units, and 30 units is the base
                // amount.
                Fix offsetLimit = 40;
                Fix totalAbsoluteOffsetAmount = 30;
                var offsetSmoothing = Fix._1 / 2;
                var tmpOffset = target.characterTrackingOffset;

                // Look-ahead runs only with exactly one player; otherwise the target's own
                // characterTrackingOffset is used.
                if(target.trackAnyEnemy && (LevelInstance.level.Gameplay.PlayerCount == 1))
                {
                    var player = LevelInstance.level.gameplay_state.get_player(0);
                    // Starts far enough away that the first enabled enemy becomes the nearest.
                    Fix nearestEnemyDistance = int.MaxValue;
                    foreach(var other in player.body_team_keeper)
                    {
                        if(target.trackAnyEnemy)
                        {
                            // A body counts as an enemy when it is not an ally or cannot change
                            // team during the match.
                            if(!player.body_team_keeper.IsAlly(other) || !other.AllowChangingTeamDuringMatch)
                            {
                                var enemyDistance = (other.Position.xy - player.Position.xy).Length;
                                if((nearestEnemyDistance > enemyDistance) && other.enabled)
                                {
                                    nearestEnemyDistance = enemyDistance;
                                    if((other.Position.x - player.Position.x) > 0)
                                    {
                                        // Example: at distance 80 the offset is -30 + 30 * 40 / 80
                                        // = -15, at 40 it is 0, at 20 it is 30, and at 10 it is
                                        // 90, limited to 40.
                                        tmpOffset = new FixVec2(-totalAbsoluteOffsetAmount + (totalAbsoluteOffsetAmount * (offsetLimit / nearestEnemyDistance)), tmpOffset.y);
                                        if(tmpOffset.x > offsetLimit)
                                        {
                                            tmpOffset = new FixVec2(offsetLimit, tmpOffset.y);
                                        }
                                        if(tmpOffset.x < tmpOffset.x / 2)
                                        {
                                            tmpOffset = new FixVec2(tmpOffset.x / 2, tmpOffset.y);
                                        }
                                        previousTargetPosXWithoutOffset = target.position.x;
                                    }
                                    else
                                    {
                                        // Mirror of the right-side case: distance 80 gives 15, and
                                        // distance 10 gives -90, limited to -40.
                                        tmpOffset = new FixVec2(totalAbsoluteOffsetAmount - (totalAbsoluteOffsetAmount * (offsetLimit / nearestEnemyDistance)), tmpOffset.y);
                                        if(tmpOffset.x < -offsetLimit)
                                        {
                                            tmpOffset = new FixVec2(-offsetLimit, tmpOffset.y);
                                        }
                                        if(tmpOffset.x > tmpOffset.x / 2)
                                        {
                                            tmpOffset = new FixVec2(tmpOffset.x / 2, tmpOffset.y);
                                        }
                                        previousTargetPosXWithoutOffset = target.position.x;
                                    }
                                }
                            }
                        }
                    }
                }
                // Using deadzone for better control
                if(Fix.Abs(previousTargetPosXWithoutOffset - target.position.x) > 50)
                {
                    // A jump of more than 50 units re-derives the factor and re-anchors the stored
                    // x. The factor is clamped at 0 below, and is 0 when there is no offset to scale.
                    offsetFactor = tmpOffset.x == 0 ? 0 : (Fix.Abs(LevelInstance.level.Camera.position.x + target.position.x) - Fix.Abs(target.position.x)) / Fix.Abs(tmpOffset.x);
                    if(offsetFactor < 0)
                    {
                        offsetFactor = 0;
                    }
                    previousTargetPosXWithoutOffset = target.position.x;
                }
                else if((previousTargetPosXWithoutOffset - target.position.x) > 0)
                {
                    // The target moved left of the anchor, so the offset fades in at 0.5 per
                    // second, from 0 to 1 in two seconds.
                    offsetFactor += offsetSmoothing * RenderTimeStep.fix_seconds;
                    if(offsetFactor > 1)
                    {
                        offsetFactor = 1;
                    }
                }
                else
                {
                    // The target is at or right of the anchor, so the offset fades out at the same
                    // rate, stopping at 0.
                    offsetFactor -= offsetSmoothing * RenderTimeStep.fix_seconds;
                    if(offsetFactor < 0)
                    {
                        offsetFactor = 0;
                    }
                }

                // Horizontal mode moves only x; vertical mode sets y to 25 units below the target
                // and keeps x.
                if(scrollingDirection == ScrollingDirectionEnum.horizontal)
                {
                    position = new FixVec3(target.position.x + (tmpOffset.x * offsetFactor), position.y, position.z);
                }
                else if(scrollingDirection == ScrollingDirectionEnum.vertical)
                {
                    position = new FixVec3(position.x, target.position.y - 25, position.z);
                }

                // The distance per second, plus the acceleration term, is scaled by damping; with
                // damping 0.5, time_factor 1 and no acceleration, a 20-unit move covers 10 units
                // this frame.
                var speed = ((previousPosition - position).Length / RenderTimeStep.fix_seconds + accelerationFactor) * (Fix)Math.Pow(target.dampingFactor.ToDouble(), RenderTimeStep.time_factor);
                if(target.maxSpeed != 0)
                {
                    speed = Fix.Min(speed, target.maxSpeed);
                }
                // Moves from the previous position toward the new one by speed times frame time.
                intermediatePosition = previousPosition + (position - previousPosition).Normalized * speed * RenderTimeStep.fix_seconds;
                // Adds 0.05 per frame skipped last time, so catching up speeds the camera.
                accelerationFactor += 50 * Fix.point_zero_zero_one * LevelInstance.level.skipped_count_last;

                // Snap mode puts both x and y on the target and skips the smoothing for this
                // frame.
                if(gotoNoneSmoothingTimer > 0)
                {
                    position = new FixVec3(target.position.x, target.position.y, position.z);
                    intermediatePosition = position;
                    --gotoNoneSmoothingTimer;
                }
                else if((previousPosition == position) && (accelerationFactor != 0))
                {
                    // Reached when the camera did not move this frame but accelerationFactor is
                    // nonzero: the position is rebuilt as above, the smoothing is skipped and the
                    // acceleration is reset.
                    if(scrollingDirection == ScrollingDirectionEnum.horizontal)
                    {
                        position = new FixVec3(target.position.x + (tmpOffset.x * offsetFactor), position.y, position.z);
                    }
                    else if(scrollingDirection == ScrollingDirectionEnum.vertical)
                    {
                        position = new FixVec3(position.x, target.position.y - 25, position.z);
                    }
                    intermediatePosition = position;
                    accelerationFactor = 0;
                }

                // A target sizeY of 0 means the full viewport height.
                if(target.sizeY == 0)
                {
                    sizeY = LevelInstance.level.Setup._viewport.Height;
                }
                else
                {
                    var tmp = sizeY;
                    // Closes a tenth of the gap each frame: 200 toward 300 becomes 210.
                    tmp += (target.sizeY - tmp) * Fix._1 / 10;
                    // Rounds the raw fixed-point value up to the next multiple of 10; a raw value
                    // of 1234 becomes 1240, and an exact multiple such as 1240 becomes 1250.
                    sizeY = new Fix(tmp.value + 10 - (tmp.value % 10));
                }

                // Shrink camera if freeze ends
                if(afterFreezeTimer > 0)
                {
                    --afterFreezeTimer;

                    // Above 250, sizeY closes a tenth of its distance to 250 each frame.
                    if(sizeY > 250)
                    {
                        sizeY += (-sizeY + 250) / 10;
                    }

                    position = intermediatePosition + new FixVec3(freezeOffset.x, freezeOffset.y, 0);
                    // freezeOffset decays by an eighth per frame toward zero.
                    freezeOffset += (new FixVec2(0, 0) - freezeOffset) * Fix._1 / 8;
                    // On the scroll axis the camera snaps to the target, which overrides the
                    // freeze offset on that axis.
                    if(scrollingDirection == ScrollingDirectionEnum.horizontal)
                    {
                        position = new FixVec3(target.position.x, position.y, position.z);
                    }
                    else if(scrollingDirection == ScrollingDirectionEnum.vertical)
                    {
                        position = new FixVec3(position.x, target.position.y, position.z);
                    }
                }
                else
                {
                    position = intermediatePosition;
                }

                // Clamps in vertical mode, applied in order: maxHeight, then minHeight, then y may
                // not exceed sizeY; intermediatePosition is clamped too, so smoothing does not
                // pull past the limit.
                if(scrollingDirection == ScrollingDirectionEnum.vertical)
                {
                    if(position.y > maxHeight)
                    {
                        position = new FixVec3(position.x, maxHeight, position.z);
                        intermediatePosition = new FixVec3(intermediatePosition.x, maxHeight, intermediatePosition.z);
                    }
                    if(position.y < minHeight)
                    {
                        position = new FixVec3(position.x, minHeight, position.z);
                        intermediatePosition = new FixVec3(intermediatePosition.x, minHeight, intermediatePosition.z);
                    }
                    if(position.y > sizeY)
                    {
                        position = new FixVec3(position.x, sizeY, position.z);
                        intermediatePosition = new FixVec3(intermediatePosition.x, sizeY, intermediatePosition.z);
                    }

                    if(scrollingDirection == ScrollingDirectionEnum.vertical_no_downward)
                    {
                        if(position.y > previousPosition.y)
                        {
                            position = previousPosition;
                            intermediatePosition = previousPosition;
                        }
                    }
                    else if(scrollingDirection == ScrollingDirectionEnum.vertical_no_upward)
                    {
                        if(position.y < previousPosition.y)
                        {
                            position = previousPosition;
                            intermediatePosition = previousPosition;
                        }
                    }
                }
            }

            // This runs even with no target. It matches update_ortho with both shifts, but writes
            // the viewport the same way.
            var _size = Size;
            var posXy = LevelSpacePosition;
            LevelInstance.level._viewport.Position = posXy.ToVec2();
            LevelInstance.level._viewport.Size = _size.ToVec2();
            LevelInstance.level._proj_mat = Mat4.CreateOrthographicOffCenter(
                -_size.x / 2 + 1,
                _size.x / 2 + 1,
                -_size.y / 2 + 1,
                _size.y / 2 + 1,
                1,
                100
            );
            LevelInstance.level._inv_proj_mat = Matrix4x4.Identity; // Not used anyway.
            LevelInstance.level._inv_view_fix_mat = LevelInstance.level._view_mat.TRS_inverted; // view_mat not inverted.
            LevelInstance.level._inv_view_fix_mat *= Matrix4x4.Scale(sizeY * Fix.point_zero_one_five);
            LevelInstance.level._view_mat = Mat4.CreateFromTRS_correct(-position.ToVec3(), Quaternion.Identity, 1);
            LevelInstance.level._view_fix_mat = Matrix4x4.Identity;
            LevelInstance.level._view_fix_mat *= Matrix4x4.Translate(position);
            LevelInstance.level._view_fix_mat *= Matrix4x4.Scale(sizeY * Fix.point_zero_one_five);
        }
    }
}
