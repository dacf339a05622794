using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	public sealed partial class ProjectileInstance
	{
		/// <summary>The character that fired the projectile; its kills and hits count for it.</summary>
		public Character Source;

		/// <summary>A projectile without a hit only flies.</summary>
		public sealed override bool CannotHurt => dataRef.Asset.hit == null;

		/// <summary>
		/// Seek-and-pause projectiles stop seeking during the pause part of each seek+pause cycle.
		/// </summary>
		void update_speed()
		{
			var data = dataRef.Asset;
			if (data.seekAndPause && data.seekTime + data.pauseTime > 0 && timer % (data.seekTime + data.pauseTime) >= data.seekTime)
			{
				seekSpeed = FixVec3.zero;
			}
		}

		/// <summary>
		/// Hits each enabled body it overlaps, other than itself and its source's team (unless
		/// friendlyFire), at most once every timeBetweenHits updates per body.
		/// </summary>
		void do_hits()
		{
			var data = dataRef.Asset;
			if (data.hit == null)
			{
				return;
			}
			for (var i = hitObjectList.Count - 1; i >= 0; --i)
			{
				var entry = hitObjectList[i];
				if (--entry.timer <= 0)
				{
					hitObjectList.RemoveAt(i);
				}
				else
				{
					hitObjectList[i] = entry;
				}
			}
			for (var i = 0; i < level.body_count; ++i)
			{
				var body = level.body_at(i);
				if (body == this || body is ProjectileInstance || !body.enabled || (!data.friendlyFire && body.teamId == teamId))
				{
					continue;
				}
				if (hitObjectList.Exists(p => p.uid == body.uid) || !Overlaps(body))
				{
					continue;
				}
				body.receive_hit(this, data.hit, FacingDirection == FacingDirectionEnum.Left ? new Vec3(-1, 0, 0) : new Vec3(1, 0, 0));
				hitObjectList.Add(new UidTimer_s { uid = body.uid, timer = data.timeBetweenHits });
			}
		}
	}

	public static class ProjectileDataExtensions
	{
		extension(ProjectileData data)
		{
			/// <summary>The sprite the projectile is drawn with.</summary>
			public AssetRef_s<AnimatedSpriteData> MainAnimationDirRef => data.spriteRef;

			/// <summary>The sprite's hurt box, hitBoxHalfDepth deep on each side.</summary>
			public FixBoundingBox3d_s hitBox => data.spriteRef.Asset != null
				? new FixBoundingBox3d_s(data.spriteRef.Asset.MainHurtBox, -data.hitBoxHalfDepth, data.hitBoxHalfDepth)
				: new FixBoundingBox3d_s(new FixVec3(0, 0, -data.hitBoxHalfDepth), new FixVec3(0, 0, data.hitBoxHalfDepth));
		}

		public struct AnimFrame_s
		{
			public int spriteIndex;
			public float spriteSizeY;
		}

		extension(AnimatedSpriteData.Animation animation)
		{
			/// <summary>Each frame's index and the height of its first sprite.</summary>
			public AnimFrame_s[] array
			{
				get
				{
					var frames = animation.runtimeFrameArray ?? new AnimatedSpriteData.RuntimeFrame_s[0];
					var result = new AnimFrame_s[frames.Length];
					for (var i = 0; i < frames.Length; ++i)
					{
						var commands = frames[i].drawingCommandArray;
						var sprite = commands != null && commands.Length > 0 ? commands[0].data.Asset : null;
						result[i] = new AnimFrame_s { spriteIndex = i, spriteSizeY = sprite != null ? sprite.size.y : 0f };
					}
					return result;
				}
			}
		}
	}
}
