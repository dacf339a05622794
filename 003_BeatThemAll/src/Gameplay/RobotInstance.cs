/*
 * Drives a robot built from separate physical part objects and joint sprites. The constructor
 * creates one part object per part entry, gives group settings to the body and both legs, then
 * creates the joint sprites and starts animation 1. Each update moves the robot in the object map,
 * advances movement unless frozen, advances the animation frame and runs joint effects. It then
 * re-centres the robot on the body part, updates the parts, and places every joint between the
 * legs using the body's current key and sprite hit positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CommonLib;

using static CommonLib.math;
using System.Diagnostics;
using Debug = System.Diagnostics.Debug;


namespace BeatThemAll.Gameplay
{
    [ProtoRoot(false)]
    public sealed partial class RobotInstance : ISortedDrawableGroup
    {
        //-----------------------------------------------------------------
        public partial class JointFx
		{
			/// <summary>
			/// Index into both the robot's joint array and Data.jointArray; add_joint_fx sets it.
			/// </summary>
			[Tag( 1)] public int jointId;
			/// <summary>
			/// Raised by one at the start of each update_joint_fx pass, before the effect is
			/// checked.
			/// </summary>
			[Tag( 2)] public int timer;
            
            [Tag(3)]
            public sealed class Shock : JointFx
            {
                [Tag(3)] public int hitFreezeDuration;
                [Tag(4)] public int hitDirection;
                [Tag(5)] public uint hitterUid;
                [Tag(6)] public Fix hitDamages;
            }
            // Just a blink
            [Tag(4)]
            public sealed class Shake : JointFx
            {
            }

		}
        //-----------------------------------------------------------------
        [Tag( 1)] public AssetRef_s<RobotData> dataRef;

		/// <summary>
		/// Index into Data.animationArray, read by Animation.
		/// </summary>
		[Tag( 2)] public int animId;
		/// <summary>
		/// Frames played in the current animation; grows by one per update_animation and is
		/// compared with the animation's duration.
		/// </summary>
		[Tag(3)] public int frame;

		[Tag( 4)] public bool isLooping;
		

		/// <summary>
		/// Part object uids in the same order as Data.partArray: index 0 is the body, 1 and 2 are
		/// the legs.
		/// </summary>
		[Tag( 5)] public uint[] partUidArray;
		[Tag( 6)] public RobotJointInstance[] jointArray;


		[Tag( 7)] public FixVec3 position;

		/// <summary>
		/// Active joint effects; update_joint_fx walks the list backwards so entries can be removed
		/// while iterating.
		/// </summary>
		[Tag( 8)] public List<JointFx> jointFxList;


		[Tag( 9)] public uint[] driverUids;
		[Tag( 10)] public int driverSwapTimer;
		[Tag( 11)] public int driverSwapCooldown;

        [Tag( 19)] public bool isFirstDriver;

		//-----------------------------------------------------------------
		[Tag( 12, null, false)] public int uid;
		
		
		// Simple AI
		[Tag( 13)] public List<string> moveList;
		[Tag( 14)] public int moveListPhase;

        [Tag(15)]
        public bool isBroken;

        [Tag(16)]
        public AssetRef_s<FeedbackData> constantFeedbackOnParts;

        [Tag(17)] public bool isActive;

        [Tag(18)] public bool skipSpawnAnim;

        //-----------------------------------------------------------------
        public RobotData Data
		{
			get
			{
				return dataRef.Data;
			}
		}

        //-----------------------------------------------------------------
        public RobotAnimation Animation
        {
            get
            {
                // There is no range check, so animId must be a valid index into the data's
                // animation array.
                return Data.animationArray[ animId ];
            }
        }

        //-----------------------------------------------------------------
        public bool IsAnimFinished
        {
            get
            {
                // Example: with a duration of 30, this turns true after the 30th update_animation
                // following play_animation.
                return frame >= Animation.duration;
            }
        }

        //-----------------------------------------------------------------
        public bool IsHidden
        {
            get
            {

                // The robot counts as hidden as soon as any one of its part objects is missing
                // from the object map.
                foreach ( var partUid in partUidArray )
                {
                    var partObject = level.objectMap.try_get_object( partUid );
                    if ( partObject == null )
                    {
                        return true;
                    }
                }

                return false;
            }
        }

		//-----------------------------------------------------------------
		public RobotInstance()
		{
			// Parts find their robot by this uid, so it is given before they are built.
			uid = ++lastUid;
		}
		
		//-----------------------------------------------------------------
		void add_joint_array()
		{
			// init the sprites
			jointArray = new RobotJointInstance[ Data.jointArray.Length ];

			for ( int jointId = 0; jointId < jointArray.Length; ++jointId )
			{
				// Every joint sprite starts at alive_position with zero angle and is registered as
				// a level object, and the draw order list is flagged as changed after each
				// addition.
				jointArray[ jointId ] = new RobotJointInstance()
				{
					robotId = uid,
                    sprite = AnimatedSprite.create( alive_position, (Fix) 0, Data.jointArray[ jointId ].joint ),
				};

				level.add_object( jointArray[ jointId ] );
				level.draw_order_list_changed = true;
            }
		}
		
		//-----------------------------------------------------------------
		public RobotInstance( string dataName, FixVec3 p_position, int p_playerId ) : this()
		{
			// The data asset is resolved by name first because every array size below comes from
			// it.
			dataRef = AssetRef_s<RobotData>.create( dataName );
			var data = Data;

			position = p_position;
			jointFxList = new List<JointFx>();
		
			partUidArray = new uint[ data.partArray.Length ];

			for( int partId = 0; partId < partUidArray.Length; ++partId )
			{
                var partData = data.partArray[ partId ];

				// Each part starts at the robot position with full life and two sprites, one per
				// facing direction; flipX swaps which facing each sprite gets.
				var instance = new RobotPartInstance()
				{
					partId = partId,
					robotId = uid,
					position = position,
					life = partData.life,
                    leftSprite = AnimatedSprite.create(p_position, partData.flipX ? FacingDirectionEnum.Right : FacingDirectionEnum.Left, partData.spriteData ),
                    rightSprite = AnimatedSprite.create( p_position, partData.flipX ? FacingDirectionEnum.Left : FacingDirectionEnum.Right , partData.spriteData ),
                    isGhost = false,
                    hitObjectList = new List<uint>()
				};
				
				level.add_object( instance );

				// Parts are reached later through this uid, not through a stored reference.
				partUidArray[ partId ] = instance.uid;

			}

            // Assumes at least three parts; with fewer, these lookups index past the end of
            // partUidArray.
            get_object< RobotPartInstance >(partUidArray[0]  ).GSetting = GroupData.fetch("RobotBody");
            get_object<RobotPartInstance>( partUidArray[ 1 ] ).GSetting = GroupData.fetch( "RobotLeg_Left" );
            get_object<RobotPartInstance>( partUidArray[ 2 ] ).GSetting = GroupData.fetch( "RobotLeg_Right" );

            // Joints are created last, once the parts exist.
            add_joint_array();

            // Every new robot starts on animation index 1 without looping, so the data needs at
            // least two animations.
            play_animation( 1, false );
		}
		
		//-----------------------------------------------------------------
		public void play_animation( int p_animationId, bool p_loop )
		{
			// Restarts from frame 0 even when the same animation is already playing.
			animId = p_animationId;
			frame = 0;
            isLooping = p_loop;
		}

		//-----------------------------------------------------------------
		public void play_animation( string animationName, bool p_loop )
		{
            // Linear search: the first animation with a matching name wins, and a missing name
            // throws InvalidOperationException.
            for ( int animAssetId = 0; animAssetId < Data.animationArray.Length; ++animAssetId )
            {
                var animAsset = Data.animationArray[ animAssetId ];
                if ( animAsset.Name == animationName )
				{
					play_animation( animAssetId, p_loop );
					return;
				}
			}
			throw new InvalidOperationException( "No asset named" + animationName );
		}


		//-----------------------------------------------------------------
		public void update_animation( int forceSpeedFactorId = 1, bool forceSpeedFactorStrictPhysics = true )
		{
            var animationAssetArray = Animation.partAnimArray;
			

			// The frame advances by one per call and is not wrapped here, so it keeps growing past
			// the duration.
			var nextFrame = frame + 1;


			int[] indexArray = null;
			if (animationAssetArray.Length > 0)
			{
				indexArray = SharedArray.Use<int>( animationAssetArray.Length );
				for ( int keyframeArrayId = 0; keyframeArrayId < animationAssetArray.Length; keyframeArrayId++ )
				{
					var keyframeArray = animationAssetArray[ keyframeArrayId ].keyframeArray;

					// For each part track, the index of the last key at or before the current
					// frame, clamped to the track.
					indexArray[ keyframeArrayId ] = MathInt.GetClampedIndexBeforeOrEqualTo( keyframeArray, frame, true );
				}
			}
			
			
			SharedArray.Free( indexArray );

			frame = nextFrame;
		}
		
		//-----------------------------------------------------------------
		public void update()
		{
			// Past a y of 2,000,000, the rest of the update is skipped.
			if ( position.y > 2000000 )
			{
				level.GetTeamAssetArray( playerId );
				return;
			}

			objectMap.move( level, this, position );

            if (svBool.Global["ui_consistency_checks"].rws_value)
            {
                // Squared distance limit: a part more than 40 units from the body in xy is logged
                // as an error, because its squared distance exceeds 1600.
                uint maxDistance = 40 * 40;
                var bodyPos = get_object<RobotPartInstance>( partUidArray[ 0 ] ).position;
                foreach ( var partUid in partUidArray )
                {
                    var partObject = level.objectMap.try_get_object( partUid );
                    if ( partObject == null )
                    {
                        continue;
                    }


                    var distance = ( bodyPos.xy - partObject.position.xy ).SqrMagnitude();
                    if (distance > maxDistance)
                    {
                        upi.console.instance.add_log_line($"too far from robot part at frame {timer100} (distance:{distance}) (PlayerId:{playerId}), (isKilled:{playerId!= 0 || level.heroArray[ 0 ].isKilled || level.heroArray[ 1 ].isKilled})", upi.console.LineType.error);
					}
				}
            }



            if (!is_freeze())
			{
                // Movement is skipped while frozen, but the animation below still advances.
                update_movement(playerId);
			}

			// it is updated every frame, even during freeze
            if ( playerId > 0  )
            {
                update_animation( 2, false );
            }
            else
            {
                update_animation();
            }

			update_joint_fx();

            // The robot's position is taken from the body part, not the other way round.
            position = get_object< RobotPartInstance>( partUidArray[ 0 ] ).position;
			var position2d = position.xy;


            for ( int partId = 0; partId < partUidArray.Length; ++partId  )
            {
                var part = get_object< RobotPartInstance>( partUidArray[ partId ] );
                // Each part keeps its own xy and takes the body's z. With the body at (10,5,3) and
                // a leg at (14,5,0), the leg becomes (14,5,3).
                part.position = position + new FixVec3( part.position.xy - position2d, (Fix) 0 );

                // Frozen parts are still re-placed but skip their own update.
                if ( part.is_freeze() == false )
                {
                    part.update();
                }

            }


			// jointArray update
			{

				var body = get_object< RobotPartInstance >( partUidArray[ 0 ] );
				var legA = get_object< RobotPartInstance >( partUidArray[ 1 ] );
				var legB = get_object<RobotPartInstance>( partUidArray[ 2 ] );
				
				var facingDirection = body.FacingDirection;

                // Track 0 belongs to the body. Only a PosKey adds an x offset; other key kinds
                // give 0.
                var keyframes = Animation.partAnimArray[ 0 ].keyframeArray;
                var keyIndex = body.get_animation_keyframe( keyframes, false );
                var key = keyframes[ keyIndex ];

                var hitPositionOffsetKey = key is RobotAnimation.Keyframe.PosKey posKey ? posKey.position.x : (Fix)0;

                // The offset is mirrored when the body sprite is flipped.
                if ( body.flipX )
                {
                    hitPositionOffsetKey *= -1;
                }

                for ( int jointId = 0; jointId < jointArray.Length; ++jointId )
                {

                    var jointData = Data.jointArray[ jointId ];

                    // The x offset is cut to an int before it is used to look up the named hit
                    // position on the body sprite.
                    var endPosition = body.Data.spriteData.Data.get_hit_position( jointData.endPartName, (int) hitPositionOffsetKey.Value, body.flipX );

                    var endOffset = ( endPosition + jointData.endOffset ).FlipX( facingDirection );

                    // Each joint ends a third of the way from the left leg to the right leg. Legs
                    // at x 0 and 90 give x 30 before the offset is added.
                    var ppEnd = FixVec2.Lerp( legA.position.xy, legB.position.xy, 0.33f ) + endOffset;

                    var jointObject = this.jointArray[ jointId ];

                    jointObject.sprite.Update( FixVec3.Zero, 0, (Fix) 0, jointObject.hitFreezeTimer, jointData.joint );
                    // The first sprite frame's size and origin are overwritten from the joint's
                    // bounds on every update.
                    jointObject.sprite.frameArray[ 0 ].size = AVec2.Reverse( jointObject.Bounds.max.xy );
                    jointObject.sprite.frameArray[ 0 ].origin = AVec2.Reverse(jointObject.Bounds.origin.xy);

                    // Joints sit at z 0, whatever the body's height.
                    jointObject.position = new FixVec3( ppEnd, (Fix) 0 );

                }
            }
			
			// Counts robot updates, including frozen ones.
			timer100 += 1;
		}

        public void add_children_to_list(ref List<ISortedDrawable> list )
        {
            // Only joints are added here; the parts are separate level objects.
            foreach ( var joint in jointArray )
            {
                list.Add( joint );
            }
        }

        //-----------------------------------------------------------------
        public void add_joint_fx(string jointName, JointFx fx)
		{
            // Joints are named by their end part; an unknown name gives a negative index, which
            // the debug assert checks.
            var jointId = Data.jointArray.IndexOf( c => c.endPartName == jointName );

            Debug.Assert( jointId >= 0 );

			// Any earlier effect on the same joint is dropped. Walking backwards keeps RemoveAt
			// from skipping entries.
			for ( var fxId = jointFxList.Count - 1; fxId >= 0; --fxId )
			{
				if ( jointFxList[ fxId ].jointId == jointId)
				{
					jointFxList.RemoveAt( fxId );
				}
			}
			
			fx.jointId = jointId;
			jointFxList.Add( fx );
		}
		
		//-----------------------------------------------------------------
		public void update_joint_fx()
		{
			// update timer, maybe execute stuff and delete
			for ( var i = jointFxList.Count - 1; i >= 0; --i )
			{
				var fx = jointFxList[ i ];

				// The timer is raised before the checks, so the comparisons below see the
				// incremented value.
				fx.timer += 1;

				if ( fx is JointFx.Shock shock )
				{
					var jointInstance = jointArray[ fx.jointId ];
                    var jointData = Data.jointArray[fx.jointId ];

					// setup sprite effect
					if ( shock.timer == 0 )
					{
						// Animation 1 plays the shock; once the timer equals the joint sprite's
						// frame count, the joint returns to animation 0.
						jointInstance.sprite.play_animation( 1, jointData.joint, null );
					}
                    else if ( shock.timer == jointData.joint.Data.frameArray.Length )
                    {
                        jointInstance.sprite.play_animation( 0, jointData.joint, null );
                    }
				}
				else if ( fx is JointFx.Shake shake )
				{
                    var jointData = Data.jointArray[fx.jointId];
                    var jointInstance = jointArray[ fx.jointId ];
					if ( shake.timer == 0 )
					{
						// The callback switches to a random animation from game.Random.Range(2, 5)
						// and sets the frame one past where it was.
						jointInstance.sprite.play_animation( 1, jointData.joint, 
                            frame =>
                            {
                                var desiredFrame = jointInstance.sprite.FrameCurrent + 1;
                                jointInstance.sprite.play_animation( game.Random.Range( 2, 5 ), jointData.joint , null );
                                jointInstance.sprite.FrameCurrent = desiredFrame;
                            });
					}
                    else if ( shake.timer == jointData.joint.Data.frameArray.Length * 1 )
					{
                        jointInstance.sprite.play_animation( 0, jointData.joint, null );
                        // A shake removes itself after one pass over the joint sprite's frames,
                        // and the backwards loop keeps index i valid.
                        jointFxList.RemoveAt( i );
					}
				}
			}
		}
    }
}
