using System;
using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// What a physical object uses of the level it lives in: the level itself, its other bodies, its
	/// uid, its collision zone and the hits it exchanges with them.
	/// </summary>
	public partial class PhysicalObjectBase
	{
		public const string kDisplayName = "PhysicalObject";

		/// <summary>Disabled objects are neither updated nor hit.</summary>
		public bool enabled = true;

		/// <summary>The body that last interacted with this one (the one that hit or destroyed it).</summary>
		public PhysicalObjectBase interactingBody;

		public ForcesApplierEnum level_forces_applier;

		public CollisionZone_s collisionZone;

		public LevelRuntime level => LevelInstance.level;

		public LevelRuntime.ObjectMap_s objectMap => LevelInstance.level.objectMap;

		/// <summary>Same place as Position: the sprite's position.</summary>
		public ref FixVec3 position => ref sprite.position;

		public bool alive => life.IsStriclyPositive;

		/// <summary>True while the object still has life to lose.</summary>
		public bool Destroyable => alive;

		public Uid_s UID => new Uid_s { Value = uid };

		/// <summary>The position as a float vector (sound positions).</summary>
		public Vec3 Position3 => Position.ToVec3();

		/// <summary>An object tests true when it exists.</summary>
		public static bool operator true(PhysicalObjectBase o) => !ReferenceEquals(o, null);

		public static bool operator false(PhysicalObjectBase o) => ReferenceEquals(o, null);

		public virtual bool CannotHurt => false;

		public ForcesApplierEnum level_throw_forces_applier => ForcesApplierEnum.levelThrow;

		public ForcesApplierEnum throw_forces_applier => ForcesApplierEnum.thrown;

		/// <summary>The sprite effects (alpha, flashes) are applied on.</summary>
		public AnimatedSprite effectTarget => sprite;

		public struct Uid_s
		{
			public uint Value;
		}

		/// <summary>
		/// The zone other objects collide with. An empty shape (area 0) is rebuilt around the object.
		/// </summary>
		public struct CollisionZone_s
		{
			public BoundingBox2d_s shape;
			public Fix halfWidth;
			public Fix halfDepth;

			public void update_shape(FixVec2 center)
			{
				shape = new BoundingBox2d_s((center.x - halfWidth).ToFloat, (center.y - halfDepth).ToFloat, (center.x + halfWidth).ToFloat, (center.y + halfDepth).ToFloat);
			}
		}

		/// <summary>
		/// True when the two hurt boxes, placed at each object's position, overlap on every axis.
		/// </summary>
		public bool Overlaps(PhysicalObjectBase other)
		{
			if (other == null || other == this)
			{
				return false;
			}
			var a = HurtBox;
			var b = other.HurtBox;
			var pa = Position;
			var pb = other.Position;
			return pa.x + a.min.x <= pb.x + b.max.x && pb.x + b.min.x <= pa.x + a.max.x
				&& pa.y + a.min.y <= pb.y + b.max.y && pb.y + b.min.y <= pa.y + a.max.y
				&& pa.z + a.min.z <= pb.z + b.max.z && pb.z + b.min.z <= pa.z + a.max.z;
		}

		/// <summary>
		/// A hit described by its attack arguments (blasts, the ball): damage, then the combo count
		/// and the push.
		/// </summary>
		public virtual void receive_hit(PhysicalObjectBase attacker, FixVec3 hitPosition, AttackArgs_s args)
		{
			if (args.damages > 0)
			{
				life_substract(args.damages, UiEventTypeEnum.damage, attacker);
			}
			increase_combo_just_hit(attacker);
			speed += args.force;
		}

		/// <summary>Calls action on the object's sprite and on every sprite it draws through.</summary>
		public void do_on_all_sprites(Action<AnimatedSprite> action)
		{
			if (this is ISortedDrawableGroup group)
			{
				var list = new List<ISortedDrawable>();
				group.add_children_to_list(ref list);
				foreach (var drawable in list)
				{
					if (drawable is AnimatedSprite s)
					{
						action(s);
					}
				}
			}
			else if (sprite != null)
			{
				action(sprite);
			}
		}

		/// <summary>
		/// The end of the object's life: it remembers what ended it and runs on_die.
		/// </summary>
		public void end_line_process(EndlineType type, PhysicalObjectBase attacker)
		{
			interactingBody = attacker;
			on_die();
		}

		public static bool TryGetObjectFromUid<T>(uint uid, out T obj) where T : PhysicalObjectBase
		{
			obj = LevelInstance.level.get_object_from_uid(uid) as T;
			return obj != null;
		}
	}
}
