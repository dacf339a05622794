/*
 * Keeps emitters in a static dictionary keyed by uint ids taken from a counter starting at 1, and
 * hands callers a handle struct holding only the id. The handle's isValid asks the registry
 * whether the id still exists. Setters look the id up and do nothing for an unknown or destroyed
 * id.
 */
using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll
{
	/// <summary>
	/// Handle on an emitter of ParticleEmittersManager; valid while the emitter exists.
	/// </summary>
	public partial struct ParticleEmitterInstance_s
	{
		[Tag(1, null, true)]
		public uint id;

		/// <summary>
		/// Zero is the default handle and is tested first; the counter never issues it.
		/// </summary>
		public bool isValid => id != 0 && ParticleEmittersManager.exists(id);
	}

	/// <summary>
	/// Registry of the particle emitters attached to sprites, by id (0 is never used).
	/// </summary>
	public static class ParticleEmittersManager
	{
		public sealed class Emitter
		{
			public AnimatedSpriteData particle;
			public FixVec3 position;
			public Vec2 direction = Vec2.right;
			public string lightBehindRef;
			public bool active = true;
		}

		static readonly Dictionary<uint, Emitter> emitterById = new Dictionary<uint, Emitter>();
		static uint nextId = 1;

		public static ParticleEmitterInstance_s create_particle_emitter(AnimatedSpriteData particle)
		{
			// Ids are not reused after destroy_particle_emitter; each create takes the next
			// counter value.
			uint id = nextId++;
			emitterById.Add(id, new Emitter { particle = particle });
			return new ParticleEmitterInstance_s { id = id };
		}

		public static bool exists(uint id) => emitterById.ContainsKey(id);

		/// <summary>
		/// An unknown id gives null.
		/// </summary>
		public static Emitter get(uint id) => emitterById.GetValueOrDefault(id);

		public static void destroy_particle_emitter(uint id)
		{
			emitterById.Remove(id);
		}

		public static void set_position(uint id, FixVec3 position)
		{
			if (emitterById.TryGetValue(id, out var emitter))
				emitter.position = position;
		}

		public static void set_direction(uint id, Vec2 direction)
		{
			if (emitterById.TryGetValue(id, out var emitter))
				emitter.direction = direction;
		}

		/// <summary>
		/// The sprite asset the emitter is lit behind.
		/// </summary>
		public static void set_light_behind_ref(uint id, string spritePath)
		{
			if (emitterById.TryGetValue(id, out var emitter))
				emitter.lightBehindRef = spritePath;
		}

		public static bool can_be_visible(uint id)
		{
			// Needs a live emitter with particle art; the active flag is not consulted.
			return emitterById.TryGetValue(id, out var emitter) && emitter.particle != null;
		}

		public static void set_active(uint id, bool active)
		{
			if (emitterById.TryGetValue(id, out var emitter))
				emitter.active = active;
		}
	}
}
