/*
 * Runs a projectile in the level. Each update first advances its surface effect animation and
 * stops there while frozen. Otherwise it merges its slope-adjusted forward speed, a seek speed,
 * its velocity and an optional depth wobble into one collide-and-move step, then resolves hits. It
 * draws one sprite frame plus an optional surface effect at ground level, and it switches itself
 * off once its timer reaches the asset's duration.
 */
using System.Collections.Generic;

using CommonLib;

using static CommonLib.math;

namespace BeatThemAll.Gameplay
{
    [Tag(10)]
    public sealed partial class ProjectileInstance : PhysicalObjectBase
    {
        [Tag(1)]
        public AssetRef_s<ProjectileData> dataRef;

        [Tag(2)]
        public int timer;

        [Tag(3)]
        public List<UidTimer_s> hitObjectList;

        [Tag(4)]
        public FixVec3 seekSpeed;

        // When we spawn several we can have them delayed
        [Tag(5)]
        public int delayTimer;

        [Tag(6)]
        public int enemyKilledCount;

        [Tag(7)]
        public Fix depthOscillationAmplitude;
        [Tag(8)]
        public FixVec2 depthOscillationSineOffset;

        public sealed class UidTimer_s
        {
            [Tag(1)]
            public uint uid;

            [Tag(2)]
            public int timer;
        }

        //-------------------------------------------------------
        AnimatedSpriteData.Animation MainAnimation
        {
            get
            {
                // Always the first animation of the main sprite direction data, and draw reads
                // only its first frame.
                return dataRef.Data.MainAnimationDirRef.Data.animationArray[0];
            }
        }
        //-------------------------------------------------------
        public sealed override void setup_wwise_before_post_event()
        {
        }
        //-------------------------------------------------------
        public FixBoundingBox3d_s HitBox
        {
            get
            {
                return dataRef.Data.hitBox;
            }
        }

        //-------------------------------------------------------
        public sealed override bool UpdateWhenFreeze
        {
            get
            {
                // Returning true keeps update running during freeze; update itself still stops
                // after the surface effect step when update_freeze reports a freeze.
                return true;
            }
        }

        public sealed override bool CollidesWithBackground
        {
            get
            {
                return true;
            }
        }

        //-------------------------------------------------------
        public sealed override void update_hits()
        {

        }

        //-------------------------------------------------------
        public sealed override void draw( RenderStyleEnum renderStyle = RenderStyleEnum.normal, bool b = false )
        {
            var animFrame = MainAnimation.array[0];
            // The sprite is raised by pos_z on z and shifted by the sprite height on y from the
            // projectile position.
            Vec3 pos = ( position + new FixVec3( 0, 0, pos_z ) - new FixVec3( 0, animFrame.spriteSizeY, 0 ) ).ToVec3();
            var dir = inLevelDirection();

            // Sorted at the sprite's vertical middle offset by pos_z, with DepthEpsilon added to
            // the result.
            var drawOrder = Screen.calculate_draw_order(position.y - (animFrame.spriteSizeY * 0.5f) + pos_z) + DepthEpsilon;

            var slope = (float)level.Ground.get_jump_slope(position.x, position.y);
            dataRef.Data.MainAnimationDirRef.Data.draw(animFrame.spriteIndex, pos, b ? RenderStyleEnum.hit : RenderStyleEnum.normal, dir, drawOrder, renderStyle == RenderStyleEnum.gameplay, 1, slope);

            get_surface_fx_at_ground_level(out var fxPos, out var fxIndex, out var fxDirRef, out _, out _);
            // The surface effect is drawn only when the ground under the projectile provides one.
            if (fxDirRef != null )
            {
                var fxDrawOrder = Screen.calculate_draw_order(fxPos.y) + DepthEpsilon;
                fxDirRef.Data.draw(fxIndex, fxPos, b ? RenderStyleEnum.hit : RenderStyleEnum.normal, dir, fxDrawOrder, renderStyle == RenderStyleEnum.gameplay, 1, slope);
            }
        }

        //-------------------------------------------------------
        public sealed override void update()
        {
            // surface fx animation
            get_surface_fx_at_ground_level(out var fxPos, out _, out _, out _, out var fxAnimIndex);
            // The surface effect animation advances before the freeze check, so it keeps playing
            // while the projectile is frozen.
            PlayAnimation(fxAnimIndex);
            update_animation();

            if ( update_freeze() )
            {
                return;
            }

            update_speed();

            // apply forward speed
            FixVec3 output_speed;

            {
                var tempForwardSpeed = getForwardSpeed();
                var tempSpring = getSpringMult();

                // Only x is scaled by the spring multiplier; the y and z of the forward speed are
                // kept as they are.
                FixVec3 tempTransformedForwardSpeed = new FixVec3(tempForwardSpeed.x * tempSpring, tempForwardSpeed.y, tempForwardSpeed.z);

                // Item1 is the forward speed bent to the ground slope at the current position, and
                // Item2 is the forward bounding box for that slope.
                var ret = level.Ground.convert_vector_slope(tempTransformedForwardSpeed, position );
                RecomputedBoundingBoxForward = ret.Item2;

                output_speed = ret.Item1 + seekSpeed;
            }

            // Low down the speed
            {
                // Halved every frame, so a speed of 8 becomes 4, then 2, then 1 when nothing adds
                // to it.
                speed = speed * Fix.OneHalf;
            }

            // Depth oscillation
            {
                if (depthOscillationAmplitude.Value > 0)
                {
                    // The sine phase moves by 0.1 per frame, upward while facing left and downward
                    // otherwise.
                    depthOscillationSineOffset = this.FacingDirection == FacingDirectionEnum.Left
                        ? depthOscillationSineOffset + new FixVec2((Fix)0.1, 0)
                        : depthOscillationSineOffset - new FixVec2((Fix)0.1, 0);

                    // Example: an amplitude of 10 and a phase of 0.1 give a pos_z of about 10 ×
                    // sin(0.1) ≈ 1.
                    pos_z = depthOscillationAmplitude * Fix.FastSin(depthOscillationSineOffset.x);
                }
            }

            // Velocity and the computed speed are applied in a single move, so map collision sees
            // the whole displacement at once.
            move_and_collide_map(velocity + output_speed);

            update_map_collider_state();

            // hit
            do_hits();

            // The timer is counted after moving and hitting. With a duration of 3, the projectile
            // is disabled at the end of its third counted update; a duration of zero or less never
            // expires it.
            timer++;
            // Its duration over, the projectile leaves play.
            if (dataRef.Asset.duration > 0 && timer >= dataRef.Asset.duration)
            {
                enabled = false;
            }
        }

        //-------------------------------------------------------
        public sealed override string DisplayName
        {
            get
            {
                return $"Projectile {uid}";
            }
        }
    }
}
