/*
 * Runs one body part of a robot as its own physical object. Each part finds its robot through
 * robotId, forwards every hit it receives to that robot, and reads its hit keys, life and hurt box
 * from the robot's data and current animation. Its update keeps the object map entry and bounding
 * boxes current, then stops while the robot is missing, hidden or frozen; otherwise it runs
 * physics and hits. In the gameplay style it draws in two tinted passes, and otherwise in one
 * depth-sorted pass.
 */
using System.Collections.Generic;
using System.Linq;

using CommonLib;

using static CommonLib.math;


namespace BeatThemAll.Gameplay
{
	[Tag(21)]
	public sealed partial class RobotPartInstance : PhysicalObjectBase, IClipBelowZero
    {

		/// <summary>
		/// Uids passed to update_hits along with the current hit key; the distance consistency
		/// check also walks them.
		/// </summary>
		[Tag(1)] public List<uint> hitObjectList;


		/// <summary>
		/// Index into both the robot's partArray and its current animation's partAnimArray.
		/// </summary>
		[Tag(2)] public int partId;
		[Tag(3)] public int robotId;

		//-----------------------------------------------------------------
		public string PartName
		{
			get
			{
				return ParentRobot.Data.partArray[ partId ].Name;
			}
		}

		// BE CAREFUL, could return null
		//-----------------------------------------------------------------
		public RobotInstance ParentRobot
		{
			get
			{
				// A robotId of 0 means no robot; any other value is used unchecked as an index
				// into level.robotArray.
				if ( robotId == 0 )
				{
					return null;
				}

				return level.robotArray[ robotId ];
			}
		}

		//-----------------------------------------------------------------
        public RobotData.RobotPartData Data
        {
            get
            {
                // Dereferences ParentRobot, so it fails while the part has no robot.
                return ParentRobot.Data.partArray[ partId ];
            }
        }

        public sealed override bool CollidesWithBackground
		{
			get
			{
				return true;
			}
		}

        //-----------------------------------------------------------------

        public sealed override FixBoundingBox3d_s HurtBox
        {
            get
            {
                return Data.spriteData.Data.HurtBox;
            }
        }

        //-----------------------------------------------------------------
        public sealed override Fix MaxLife
        {
            get
            {
                // Maximum life is the authored part life, the same value the robot gives the part
                // when it creates it.
                return Data.life;
            }
        }
        //-------------------------------------------------------  
        public sealed override void setup_wwise_before_post_event()
        {
        }

        //-----------------------------------------------------------------
        public Vec3 HitFreezeOffset
		{
			get
            {
                var animInfo = get_animinfo();
                // When the animation follows its origin, x is 0; y and z are the sprite origin
                // plus the draw position.
                return new Vec3(animInfo.followOrigin ? 0 : drawPosition.x, animInfo.spriteOrigin + drawPosition.yz);
			}
		}
        
        //-----------------------------------------------------------------
        public sealed override void draw( RenderStyleEnum renderStyle = RenderStyleEnum.normal, bool b = false )
        {
            var animInfo = get_animinfo();

            // Not drawn while in hit freeze, when its robot's uid is the hero uid, or before
            // loading ends unless ui_show_ennemies is set.
            var containerDraw = (get_hit_freeze() <= 0) && (ParentRobot.uid != level.HeroUid) && (level.IsLoadingFinish || svBool.Global["ui_show_ennemies"].rws_value );

            if ( containerDraw == false )
            {
                return;
            }

            if ( renderStyle == RenderStyleEnum.gameplay )
            {
                {
                    // First pass, one unit behind the part on z, tinted black at alpha 200.
                    var posFar = position + new Vec3( 0, 0, pos_z + pos_zPreciseHit - Fix.One );
                    PalShader.instance.set_world_position( level.CameraPosition, posFar );

                    var color = new ColorRGBA( 0, 0, 0, 200 );
                    Data.spriteData.Data.draw( animInfo.spriteIndex, drawPosition,
                        b ? RenderStyleEnum.hit : RenderStyleEnum.normal, inLevelDirection(), 0, true, 0, color );

                }

                {
                    var posNear = position + new Vec3( 0, 0, pos_z + pos_zPreciseHit + Fix.One );
                    PalShader.instance.set_world_position( level.CameraPosition, posNear );

                    // Screen.visibility scaled to the range 0–256: a visibility of 0.5 gives 128,
                    // and a full 256 becomes uint.MaxValue.
                    var grey = ( uint )( Screen.visibility * 256 );
                    var color = new ColorRGBA( grey == 256 ? uint.MaxValue : grey, 15 );
                    Data.spriteData.Data.draw( animInfo.spriteIndex, drawPosition,
                        b ? RenderStyleEnum.hit : RenderStyleEnum.normal, inLevelDirection(), 0, true, 0, color );
                }

                // Resets the shader world position set for the two passes.
                PalShader.instance.raz();
            }
            else
            {

                // Outside the gameplay style, a single pass is sorted one step after the depth
                // computed from the sprite origin's y.
                var depth = calculate_draw_depth( animInfo.spriteOrigin.y );

                Data.spriteData.Data.draw( animInfo.spriteIndex, drawPosition, b ? RenderStyleEnum.hit : RenderStyleEnum.normal, inLevelDirection(), depth + 1 );
            }
        }

        //-----------------------------------------------------------------
        public sealed override void receive_hit( PhysicalObjectBase attacker, CharacterData.Hit hit, Vec3 hitDirection )
		{
			// pass the hit to the container
			ParentRobot.receive_hit(attacker, hit, hitDirection );

            // Damage goes to the robot first; the part only chooses the sound: a combo marker for
            // nextCombo hits and the plain hit sound otherwise.
            if ( hit.sideEffect == CharacterData.Hit.SideEffectType.nextCombo )
            {
                play_wwise_marker_timeout( "combo" );
            }
            else
            {
                play_wwise_hit();
            }
        }

        public RobotAnimation.Keyframe.HitKey HitKey
		{
			get
			{
				// Reads this part's own track in the robot's current animation.
				var keyframes = ParentRobot.Animation.partAnimArray[ partId ].keyframeArray;

                var index = get_animation_keyframe( keyframes, false );

                // Returns null when no key is active or the active key is not a hit key, so
                // update_hits receives null between hits.
                if ( index >= 0 && keyframes[ index ] is RobotAnimation.Keyframe.HitKey hitKey )
                {
                    return hitKey;
                }
				return null;
			}
		}

        //-----------------------------------------------------------------
        public sealed override void update_hits()
		{
            update_hits( HitKey, hitObjectList );
		}

        //-----------------------------------------------------------------
        public sealed override void update()
		{
            objectMap.move( level, this, position );

            if ( svBool.Global[ "ui_consistency_checks" ].rws_value )
            {
                // Logs an error when a tracked object is more than 40 units away in xy, that is,
                // at a squared distance above 1600.
                uint maxDistance = 40 * 40;
                foreach( var hitUid in hitObjectList )
                {
                    var otherObject = level.objectMap.try_get_object( hitUid );
                    if ( otherObject != null )
                    {
                        var distance = (otherObject.position.xy - position.xy ).SqrMagnitude();
                        if (distance > maxDistance)
                        {
                            upi.console.instance.add_log_line( $"too far from character at frame {timer100} (dist:{distance}) (PlayerId:{level.Heroes[0].PlayerId}), (isKilled:{level.heroArray[ robotId % 2].isKilled}", upi.console.LineType.error );
                        }
                    }
                }
            }

            // Rotation is reset and both boxes recomputed before the early return, so hidden or
            // frozen parts still have boxes for their current position.
            rotation = (Fix) 0;
			RecomputedBoundingBoxForward = recompute_bbox( rotation );
			RecomputedBoundingBoxBackward = recompute_bbox( -rotation );

			var container = ParentRobot;
            // IsHidden is true as soon as any sibling part has left the object map.
            if ( container == null || container.IsHidden || container.is_freeze() )
            {
                return;
            }

            update_default_physics();
            do_hits();

            // Counts only the updates that ran physics and hits.
            timer100 += 1;
        }
    }
}
