/*
 * Adds to the emitter handle its start position, begin and end colors, and spawn parameters with
 * their random ranges, as untagged fields beside the tagged id.
 */
using CommonLib;

namespace BeatThemAll
{
	/// <summary>
	/// The emitter values that the serializer (StandaloneTypeModel.cs) writes with a handle.
	/// </summary>
	public partial struct ParticleEmitterInstance_s
	{
		public FixVec3 StartPosition;
		public Color_s ColorBegin;
		public Color_s ColorEnd;
		public FixVec3 Spawn_position;
		public FixVec3 Spawn_acceleration;
		public FixVec3 Spawn_force;
		public FixVec3 Spawn_position_to;
		public FixVec3 Spawn_rotation;
		public FixVec3 Spawn_scale;
		public FixVec3 Spawn_velocity;
		public FixVec3 Spawn_random_position;
		public Color_s Spawn_random_color;
		public FixVec3 Spawn_random_rotation;
		public FixVec3 Spawn_random_angular_velocity;
		public FixVec3 Spawn_random_acceleration;
		public FixVec3 Spawn_random_force;
	}
}
