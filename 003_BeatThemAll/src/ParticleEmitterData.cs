/*
 * Holds the editable settings for one particle emitter. Emitter_s sets how many particles are made
 * and for how long, and Particle_s describes each particle's sprite, life, motion, scale, angle,
 * behavior, fade and simulation speed. The behavior and fade fields use AnimatedParticlesManager's
 * enums, so their values line up with the cases its update handles.
 */
using BeatThemAll.MetaGame;
using CommonLib;
using Math = System.Math;

namespace BeatThemAll
{
	public sealed class ParticleEmitterData
	{

		public enum EmitterRateAnimaEnum
		{
			none,
			amountFalloff,
			irregular,
			count,
		}

		public struct Emitter_s
		{
			[Tooltip ( "Per second, or total for bursts." ), Drag ( 0.1f, 0f, 200f ), Tag ( 1, "Amount of particles" )]
			public float amount;
			[Tooltip ( "In seconds. Ignored for bursts." ), Drag ( 0.1f, 0f, 512f ), Tag ( 2 )]
			public float duration;
			[Tooltip ( "For special emmission effects. We'll add new types as needed." ), Tag ( 3, "Rate over time" )]
			public EmitterRateAnimaEnum rateOverTime;
			[Tooltip ( "If (0,0) and played on a sprite, it takes the sprite's size." ), Drag ( 0.1f, 0f, 100f ), Tag ( 4 )]
			public Vec2 size;
		}

		/// <summary>
		/// Tag numbers mostly follow declaration order, but alignToVel takes 11 between 7 and 8, so
		/// a new field needs the next unused number, 12, not the next position.
		/// </summary>
		public struct Particle_s
		{
			[Tag ( 1 )]
			public AssetRef_s<AnimatedSpriteData> sprite;
			[Tooltip ( "-1 to randomize" ), Drag ( 0.1f, -1, 100 ), Tag ( 2 )]
			public int animationId;
			// units: seconds
			[Tooltip ( "In seconds, +/- random.\n0 to set to the animation length (and ignore random)." ), Drag ( 0.01f, 0f, 10f ), Tag ( 3, "Particle life" )]
			public Vec2 life;
			// units: angle
			[Tooltip ( "Base angle, in degree, +/- random. Random also has depth." ), Drag ( 1, 0, 360 ), Tag ( 4 )]
			public Vec2 direction;
			// units: velocity
			[Tooltip ( "In game units per seconds, +/- random" ), Drag ( 0.01f, 0f, 10f ), Tag ( 5 )]
			public Vec2 speed;
			[Tooltip ( "Base scale, +/- random" ), Drag ( 0.01f, 0f, 10f ), Tag ( 6 )]
			public Vec2 scale;
			[Tooltip ( "Visual angle, nothing to do with direction." ), Tag ( 7, "Random angle" )]
			public bool randomizeAngle;
			[Tooltip ( "Align the visual to the velocity." ), Tag ( 11, "Align angle" )]
			public bool alignToVel;
			[Tooltip ( "We'll as new types as needed." ), Tag ( 8 )]
			public AnimatedParticlesManager.BehaviorEnum behavior;
			[Tag ( 9 )]
			public AnimatedParticlesManager.FadeEnum fade;
			[Tag ( 10 )]
			public float simulationSpeed;
		}

		/// <summary>
		/// Both structs are value types, so reading emitter or particle into a local copies it, and
		/// edits on that copy do not reach this asset.
		/// </summary>
		[Tag (100) ]
		public Emitter_s emitter;
		[Tag (101)]
		public Particle_s particle;
		public void emit_burst ( Vec3 pos, float ang )
		{

		}
		public void emit_continuous ( BoundingBox2d_s size, Vec3 worldPos, float ang, bool local, float speedCompensation, float incrMult, ref ParticleEmitterInstance_s emitterRef )
		{

		}
	}
}
