/*
 * Per-instance state of one feedback effect on an animated sprite; Effect, Duration and
 * PauseBeforeLoop are read from the dataRef asset on every access.
 */
using CommonLib;

namespace BeatThemAll
{
	public partial class AnimatedSprite
	{
		public struct FeedbackInstance_s
		{
			[Tag(1, null, true)]
			public AssetRef_s<FeedbackData> dataRef;

			public AnimatedSpriteEffectData Effect => dataRef.Get().spriteEffectData;

			[Tag(2, null, true)]
			public float timer;

			[Tag(3, null, true)]
			public bool isSource;

			[Tag(4, null, true)]
			public float pause;

			[Tag(5, null, true)]
			public ParticleEmitterInstance_s particleEmitterInstance;

			[Tag(6, null, true)]
			public int emitDesync;
			public Color_s Color;

			/// <summary>
			/// Effect duration plus loop emit length, e.g. 1.5 + 0.5 = 2.0;
			/// AnimatedSprite.update_effects treats a particle feedback whose timer passes this as
			/// finished.
			/// </summary>
			public float Duration => Effect.duration + Effect.loopEmitLength;
			public float PauseBeforeLoop => Effect.pauseBeforeLoop;
		}
	}
}
