using CommonLib;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// Movement of the objects that steer themselves (projectiles, robot parts): facing, freeze,
	/// forward speed, depth offset and the move on the ground.
	/// </summary>
	public partial class PhysicalObjectBase
	{
		/// <summary>Draw-order step that sets an object just apart from others at the same depth.</summary>
		public const float DepthEpsilon = 0.001f;

		/// <summary>Height added to the position when drawing (depth wobble).</summary>
		public Fix pos_z;
		public Fix pos_zPreciseHit;
		/// <summary>Constant velocity, added to the forward speed on each move.</summary>
		public FixVec3 velocity;
		/// <summary>Updates run, in frames.</summary>
		public int timer100;
		public FixBoundingBox3d_s RecomputedBoundingBoxForward;
		public FixBoundingBox3d_s RecomputedBoundingBoxBackward;

		public ref Fix rotation => ref sprite.rotation;

		public bool flipX => sprite.flipX;

		public FacingDirectionEnum FacingDirection => sprite.flipX ? FacingDirectionEnum.Left : FacingDirectionEnum.Right;

		public FacingDirectionEnum inLevelDirection() => FacingDirection;

		public Vec3 drawPosition => Position.ToVec3();

		public Fix get_hit_freeze() => hitFreezeTimer;

		public bool is_freeze() => hitFreezeTimer.IsStriclyPositive;

		/// <summary>Counts the freeze down; true while the object is still frozen this frame.</summary>
		public bool update_freeze()
		{
			if (hitFreezeTimer.IsStriclyPositive)
			{
				hitFreezeTimer -= 1;
				return true;
			}
			return false;
		}

		/// <summary>The hurt box for the given rotation (boxes are not rotated).</summary>
		public FixBoundingBox3d_s recompute_bbox(Fix a_rotation) => HurtBox;

		/// <summary>Forward speed, signed by facing.</summary>
		public FixVec3 getForwardSpeed() => FacingDirection == FacingDirectionEnum.Left ? new FixVec3(-speed.x, speed.y, speed.z) : speed;

		/// <summary>Factor on the forward x speed; 1 when no spring pushes the object.</summary>
		public Fix getSpringMult() => Fix.One;

		/// <summary>Moves by the given amount, stopped at the level's left wall.</summary>
		public void move_and_collide_map(FixVec3 move)
		{
			translate(move);
			var state = LevelInstance.level.LevelState;
			if (state != null && CollidesWithBackground && Position.x < state.leftWallX && state.leftWallX != 0)
			{
				sprite.position.x = state.leftWallX;
				lastFrameCollidedPhysicalObjectUid = 0;
			}
		}

		/// <summary>Keeps the position history the map collision compares against.</summary>
		public void update_map_collider_state()
		{
			previousPreviousPosition = previousPosition;
			previousPosition = Position;
		}

		/// <summary>Speed and velocity move the object, unless it is frozen.</summary>
		public void update_default_physics()
		{
			if (update_freeze())
			{
				return;
			}
			move_and_collide_map(velocity + speed);
		}

		public float calculate_draw_depth(float yOffset) => Screen.calculate_draw_order(Position.y) + yOffset;

		public struct AnimInfo_s
		{
			public bool followOrigin;
			public Vec2 spriteOrigin;
			public int spriteIndex;
		}

		/// <summary>The frame shown and where its origin is.</summary>
		public AnimInfo_s get_animinfo() => new AnimInfo_s { followOrigin = false, spriteOrigin = Vec2.zero, spriteIndex = sprite.FrameCurrent };

		/// <summary>
		/// The effect shown where the object touches the ground (splashes on water...). Plain ground
		/// has none: fxDirRef is null.
		/// </summary>
		public void get_surface_fx_at_ground_level(out Vec3 fxPos, out int fxIndex, out AnimatedSprite fxDirRef, out bool isWater, out int fxAnimIndex)
		{
			fxPos = new Vec3(Position.x.FloatValue, Position.y.FloatValue, 0f);
			fxIndex = 0;
			fxDirRef = null;
			isWater = false;
			fxAnimIndex = sprite.animationId;
		}

		/// <summary>Switches the sprite to the animation, keeping it going when it already plays it.</summary>
		public void PlayAnimation(int animationId)
		{
			if (sprite.animationId != animationId)
			{
				sprite.set_animation(animationId);
			}
		}
	}
}
