using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	public sealed partial class RobotInstance
	{
		static int lastUid;

		/// <summary>Player driving the robot, 0 for the AI.</summary>
		[Tag(20)] public int playerId;
		[Tag(21)] public int timer100;

		LevelRuntime level => LevelInstance.level;

		LevelRuntime.ObjectMap_s objectMap => LevelInstance.level.objectMap;

		public T get_object<T>(uint uid) where T : PhysicalObjectBase => level.get_object_from_uid(uid) as T;

		RobotPartInstance Body => get_object<RobotPartInstance>(partUidArray[0]);

		/// <summary>Where the robot stands while alive.</summary>
		public FixVec3 alive_position => position;

		public FacingDirectionEnum FacingDirection => Body != null ? Body.FacingDirection : FacingDirectionEnum.Right;

		/// <summary>The robot is frozen while its body is.</summary>
		public bool is_freeze() => Body != null && Body.is_freeze();

		/// <summary>
		/// Walks by the animation: each part's current position key is its speed for this frame.
		/// </summary>
		public void update_movement(int driverPlayerId)
		{
			var partAnimArray = Animation.partAnimArray;
			for (var partId = 0; partId < partUidArray.Length && partId < partAnimArray.Length; ++partId)
			{
				var part = get_object<RobotPartInstance>(partUidArray[partId]);
				var keys = partAnimArray[partId].keyframeArray;
				if (part == null || keys == null || keys.Length == 0)
				{
					continue;
				}
				var key = keys[part.get_animation_keyframe(keys, false)];
				part.speed = key is RobotAnimation.Keyframe.PosKey posKey ? posKey.position : FixVec3.zero;
			}
		}

		/// <summary>
		/// A hit on any part: the body loses the damage, the drivers lose it times hitDamageFactor,
		/// and every joint shakes. The robot is broken once its body has no life left.
		/// </summary>
		public void receive_hit(PhysicalObjectBase attacker, CharacterData.Hit hit, Vec3 direction)
		{
			var body = Body;
			body.life_substract(hit.damages, UiEventTypeEnum.damage, attacker);
			if (driverUids != null)
			{
				foreach (var driverUid in driverUids)
				{
					level.get_object_from_uid(driverUid)?.life_substract(hit.damages * Data.hitDamageFactor, UiEventTypeEnum.damage, attacker);
				}
			}
			isBroken = !body.alive;
			foreach (var joint in Data.jointArray)
			{
				add_joint_fx(joint.endPartName, new JointFx.Shake { timer = -1 });
			}
		}
	}

	public sealed partial class RobotPartInstance
	{
		public AnimatedSprite leftSprite;
		public AnimatedSprite rightSprite;
		/// <summary>A ghost part is drawn but neither hits nor is hit.</summary>
		public bool isGhost;
		public GroupData GSetting;

		/// <summary>Index of the part's key for the robot's current frame (-1 before the first key).</summary>
		public int get_animation_keyframe(RobotAnimation.Keyframe[] keys, bool clamp)
		{
			return MathInt.GetClampedIndexBeforeOrEqualTo(keys, ParentRobot.frame, clamp);
		}

		/// <summary>
		/// Deals the key's hit to each enabled body overlapping the part's box (widened by the key),
		/// once per body while the key lasts; without a hit key the list is cleared.
		/// </summary>
		void update_hits(RobotAnimation.Keyframe.HitKey key, List<uint> hitList)
		{
			if (key == null || key.hitId < 0 || isGhost)
			{
				hitList.Clear();
				return;
			}
			var hit = ParentRobot.Data.hitArray[key.hitId];
			var box = HurtBox;
			var partPos = Position;
			for (var i = 0; i < level.body_count; ++i)
			{
				var body = level.body_at(i);
				if (body is RobotPartInstance || !body.enabled || hitList.Contains(body.uid))
				{
					continue;
				}
				var bodyBox = body.HurtBox;
				var bodyPos = body.Position;
				var overlaps = partPos.x + box.min.x - key.addLeft <= bodyPos.x + bodyBox.max.x && bodyPos.x + bodyBox.min.x <= partPos.x + box.max.x + key.addRight
					&& partPos.y + box.min.y - key.addDepthBack <= bodyPos.y + bodyBox.max.y && bodyPos.y + bodyBox.min.y <= partPos.y + box.max.y + key.addDepthFront;
				if (overlaps)
				{
					body.receive_hit(this, hit, FacingDirection == FacingDirectionEnum.Left ? new Vec3(-1, 0, 0) : new Vec3(1, 0, 0));
					hitList.Add(body.uid);
				}
			}
		}

		void do_hits() => update_hits();

		void play_wwise_hit() => audio.post_event("Play_Robot_Hit");

		void play_wwise_marker_timeout(string marker) => audio.post_event("Play_Robot_" + marker);
	}

	public sealed partial class RobotJointInstance
	{
		/// <summary>The joint sprite's position.</summary>
		public ref FixVec3 position => ref sprite.position;

		public AssetRef_s<AnimatedSpriteData> dataRef => sprite.dataRef;

		LevelRuntime level => LevelInstance.level;

		public bool is_freeze() => hitFreezeTimer > 0;

		/// <summary>
		/// Positions the joint's ends take from the parts they link; none are given, so the joint
		/// follows the robot.
		/// </summary>
		public struct Component_s
		{
			public (FixVec3 position, Fix rotation)? PositionIf_s;
			public (FixVec3 position, Fix rotation)? LeftPositionIf_s;
			public (FixVec3 position, Fix rotation)? RightPositionIf_s;
		}

		public Component_s component;
	}

	public static class FacingExtensions
	{
		/// <summary>The vector's xy, mirrored on x when facing left.</summary>
		public static FixVec2 FlipX(this FixVec3 v, FacingDirectionEnum facing) => new FixVec2(facing == FacingDirectionEnum.Left ? -v.x : v.x, v.y);

		/// <summary>The vector mirrored on x for a direction of -1.</summary>
		public static FixVec2 FlipX(this FixVec2 v, int direction) => new FixVec2(direction < 0 ? -v.x : v.x, v.y);
	}

	public static class CharacterLevelExtensions
	{
		extension(Character character)
		{
			public bool isKilled => !character.alive;

			public int PlayerId => character.playerId;
		}
	}
}
