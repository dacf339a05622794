/*
 * Wraps the sprite of one robot joint so it can be sorted and drawn with other objects. Each
 * update faces the sprite like its parent robot, or the opposite way when testLocalJoint is set.
 * It then moves the sprite to the position and rotation from its component, or to the robot's
 * position when there is none. Drawing offsets the sprite by half a frame width in the facing
 * direction and can outline the joint in red or blue for debugging.
 */
using CommonLib;

using static CommonLib.math;


namespace BeatThemAll.Gameplay
{
	// simple wrapper
	[ProtoRoot(false)]
	public sealed partial class RobotJointInstance: ISortedDrawable, IClipBelowZero
	{

		[Tag( 1)] public AnimatedSprite sprite;

		[Tag( 2)] public int hitFreezeTimer;
		[Tag( 3)] public int hitDirection;

		/// <summary>
		/// Uid of the owning robot, used directly as an index into level.robotArray.
		/// </summary>
		[Tag( 4)] public int robotId;



		//-----------------------------------------------------------------
		public RobotInstance ParentRobot
		{
			get
			{
				return level.robotArray[ robotId ];
			}
		}
    
        /// <summary>
        /// Later sprite frames sort further back: frame 0 gives -90 and frame 5 gives -85.
        /// </summary>
        public float DrawOrder    // lower is in front
        {
            get
            {
                return -90 + sprite.FrameCurrent;
            }
        }

		public float GameplayPlaneDrawOrder
		{
			get
			{
				return DrawOrder;
			}
		}

        public float Slope
        {
            get { return 0; }
        }

        public BoundingBox2d_s Bounds
        {
            get
            {
				// Bounds follow the sprite's current facing, so they flip when the joint turns.
				return dataRef.Data.Bounds( sprite.FacingDirectionEnum == FacingDirectionEnum.Left ? DirectionEnum.left : DirectionEnum.right , DirectionEnum.forward);
            }
        }

        public bool IsBelowZero
        {
            get { return true; }
        }

        public DetailEnum IsDetail
        {
            get { return DetailEnum.none; }
        }

        //-----------------------------------------------------------------
        public void update()
		{
            SGroup.visibility.Check();

            // With strict physics on, a freeze of either the robot or this joint skips the whole
            // update, including the hitFreezeTimer countdown.
            if ( SGroup.strictPhysics.Check() && ( ParentRobot.is_freeze() || this.is_freeze() ) )
            {
                return;
            }


            {
                var facingDirection = SGroup.testLocalJoint.Check()
                    ? ( ParentRobot.FacingDirection == FacingDirectionEnum.Right ? FacingDirectionEnum.Left : FacingDirectionEnum.Right )
                    : ParentRobot.FacingDirection;

                sprite.FacingDirectionEnum = facingDirection;
            }

            {
                // Without reducePositionFromComponents the position is read for the side the
                // sprite faces.
                var positionFromComponent = dataRef.Data.reducePositionFromComponents
                    ? component.PositionIf_s
                    : ( sprite.FacingDirectionEnum == FacingDirectionEnum.Left ? component.LeftPositionIf_s : component.RightPositionIf_s );

                // Without a component position, the joint sits at the robot's position with no
                // rotation.
                var position = positionFromComponent == null ? ParentRobot.position : positionFromComponent.Value.position;
                var rotation = positionFromComponent == null ? (Fix)0 : positionFromComponent.Value.rotation;

                sprite.Update( position, rotation, drawSpeed:(Fix)0, hitFreezeTimer, dataRef, null );
            }
            // Counts down on each update that gets this far, with no lower bound, so it goes
            // negative after the freeze ends.
            hitFreezeTimer -= 1;
        }
        //-----------------------------------------------------------------
        public void draw( RenderStyleEnum renderStyle, bool b )
		{
            var spriteFrame = sprite.frameArray[ sprite.FrameCurrent ];
            // Shifted by half the frame width plus drawXOffset, multiplied by the facing sign so
            // the offset mirrors with the joint.
            var spritePos = sprite.position + new FixVec3( ( spriteFrame.sizeX * 0.5f + dataRef.Data.drawXOffset ) * sprite.FacingDirection, 0, 0 );
            // Ground point for the debug outline: the sprite position plus the difference between
            // the sprite and frame origins, mirrored by facing.
            var drawSortedPosition = sprite.position.xy + ( sprite.origin.Value - spriteFrame.origin ).FlipX(sprite.FacingDirection);

            dataRef.Data.draw( sprite.FrameCurrent, spritePos, spritePos, renderStyle, sprite.FacingDirectionEnum, -90 + sprite.FrameCurrent, SGroup.visibility, svBool.Global[ "ui_draw_bbox" ].rws_value );

            if (SGroup.showJoint.Check())
            {
                // Broken robots are outlined red, active ones blue and the rest not at all; broken
                // takes precedence when both flags are set.
                ColorRGBA? color = ParentRobot.isBroken ? ColorRGBA.Red : ( ParentRobot.isActive ? ColorRGBA.Blue : null )  ;

                if ( color != null )
                {
                    // The outline pads the frame size by 20 units on each axis and sits at the
                    // ground altitude under that point.
                    var transform = new TransformSRT( new FixVec3(drawSortedPosition, level.Ground.get_altitude( drawSortedPosition )), (Fix) 0, spriteFrame.size + 20 * FixVec2.One );
                    var colorValue = color.Value;
                    CommonLib.android.CppMethods.drawCircedSquare( ref transform, ref colorValue, 1.4f );
                }
            }
        }

    }
}
