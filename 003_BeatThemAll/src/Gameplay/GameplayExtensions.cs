using System.Collections;
using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// Asset references, boxes, characters and level data as gameplay objects read them.
	/// </summary>
	public static class GameplayExtensions
	{
		extension<T>(AssetRef_s<T> assetRef) where T : class
		{
			public bool Exists => assetRef.IsNotNull;
		}

		extension(AssetRef_s<PickupData> pickupRef)
		{
			public PickupData pickupData => pickupRef.Asset;
		}

		extension(FixVec2 v)
		{
			/// <summary>Not a positive size: a component at or below zero.</summary>
			public bool IsNegativeOrZero => v.x <= 0 || v.y <= 0;

			public bool IsNull => v.x == 0 && v.y == 0;
		}

		extension(BoundingBox2d_s box)
		{
			/// <summary>Top of the box on screen (the smaller y).</summary>
			public float MinZ => box.min.y;

			/// <summary>Inside the area drawn above the ground line: not below y 0.</summary>
			public bool IsInGroundClipArea => box.min.y >= 0f;
		}

		extension(WeaponData weapon)
		{
			/// <summary>A weapon with a life of its own wears down; the others break on their first use.</summary>
			public bool MustBeFancy => weapon.maxLife > 0;
		}

		extension(Character character)
		{
			/// <summary>Every character of the level, with the ally test of this one's team.</summary>
			public TeamKeeper_s body_team_keeper => new TeamKeeper_s(character);

			/// <summary>Only players may switch team during a match (versus modes).</summary>
			public bool AllowChangingTeamDuringMatch => character.IsPlayerLinked;
		}

		extension(ParticleEmitterInstance_s emitter)
		{
			/// <summary>Handle of the emitter, 0 when there is none.</summary>
			public uint pointer => emitter.id;

			public Vec2 boundsCenter => ParticleEmittersManager.get(emitter.id) is { } e ? e.position.xy.ToVec2() : Vec2.zero;

			public Vec2 boundsHalfSize => ParticleEmittersManager.get(emitter.id)?.particle is { } p ? p.MainHurtBox.Size.ToVec2() * 0.5f : Vec2.zero;

			/// <summary>Moves the emitter to the centre of its bounds.</summary>
			public void update(float dt, bool emit, Vec2 center, Vec2 halfSize) => ParticleEmittersManager.set_position(emitter.id, new FixVec3(center.x, center.y, 0f));
		}

		extension(ParticleEmitterData data)
		{
			public Fix speed => data.particle.simulationSpeed;

			public Fix maxLifetime => data.particle.life.y;

			public Fix speedMax => data.particle.speed.y;

			/// <summary>How far from the emitter particles appear: up to half the emitter's size.</summary>
			public (Fix min, Fix max) spawnRadius => (0, data.emitter.size.Length / 2);

			public bool allowFarFieldCaching => false;

			public (object[] attractional, int count) customForces => (System.Array.Empty<object>(), 0);

			public Fix cachingDivergence => 0;
		}

		extension(LevelData data)
		{
			public LevelProperties_s Properties => new LevelProperties_s(data);
		}

		public readonly struct LevelProperties_s
		{
			readonly LevelData _data;

			public LevelProperties_s(LevelData data) => _data = data;

			/// <summary>Wwise state the level's effects are affiliated to: its music state.</summary>
			public string WwiseEffectAffiliation => _data.musicRef;
		}

		public readonly struct TeamKeeper_s : IEnumerable<Character>
		{
			readonly Character _owner;

			public TeamKeeper_s(Character owner) => _owner = owner;

			List<Character> All => LevelInstance.level.LevelState?.characterList ?? new List<Character>();

			public int Count => All.Count;

			public bool IsAlly(Character other) => other.teamId == _owner.teamId;

			public IEnumerator<Character> GetEnumerator() => All.GetEnumerator();

			IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
		}
	}

	/// <summary>Global game options (mods).</summary>
	public sealed class Global
	{
		public static readonly Global instance = new Global();

		public sealed class ModData
		{
			/// <summary>Flash mode of the game mod; Constants.deactivatedFlashMode turns it off.</summary>
			public int flash_mode = 1;
		}

		public readonly ModData mod_data = new ModData();
	}
}
