/*
 * Bundles everything a hit or event plays: a sound cue, rumbles for giver, receiver and everyone,
 * front and back particles with random placement, sprite effects, a full-screen effect and a
 * particle emitter. feedback_data reads these fields when one of its play methods runs.
 */
using System.Runtime.CompilerServices;
using BeatThemAll.MetaGame;
using CommonLib;

namespace BeatThemAll
{
    [EditableAsset("Feedback Effect", "Fx", "Fx")]
    [ProtoRoot(false)]
    [YamlPreviousName("FeedbackEffectData")]
    public sealed class FeedbackData
    {
        [WwiseEvent()]
        [Tag(1, "sound event")]
        public string soundCueData;

        [Tag(2, "rumble")]
        [Tooltip("Rumble for the one giving the hit.")]
        public AssetRefOrInline_s<ControllerRumbleData> rumbleDataRef;

        [Tag(3, "receiver rumble")]
        [Tooltip("Rumble for the one who got hit.")]
        public AssetRefOrInline_s<ControllerRumbleData> receiverRumbleDataRef;

        [Tag(8, "global rumble")]
        [Tooltip("Rumble for everyone.")]
        public AssetRefOrInline_s<ControllerRumbleData> globalRumbleDataRef;

        [Tag(4, "particle")]
        [Tooltip("Spawned at the point of the impact, in case of hits.")]
        public AssetRef_s<AnimatedSpriteData> particleDataRef;

        [Tag(10, "back particle")]
        [Tooltip("Spawned at the point of the impact, in case of hits.")]
        public AssetRef_s<AnimatedSpriteData> backParticleDataRef;

        [Tag(9)]
        public float particleRandomDistance;
        [Tag(11)]
        public float particleBaseRotation;
        [Tag(12)]
        public float particleRandomRotation;
        [Tag(13)]
        public Vec2 particleScale = Vec2.one;

        [Tag(15)]
        public float particleRandomScale;
        [Tag(5, "sprite effect")]
        [YamlPreviousName("spriteEffectDataRef")]
        [Tooltip("Applied to the sprite giving the hit (if it's a hit),\notherwise it's applied to every sprites on the screen.")]
        [CanBeNull()]
        public AnimatedSpriteEffectData spriteEffectData;

        [Tag(6, "receiver sprite effect")]
        [YamlPreviousName("receiverSpriteEffectDataRef")]
        [Tooltip("Applied to the sprite that received the hit, in case of hits.")]
        [CanBeNull()]
        public AnimatedSpriteEffectData receiverSpriteEffectData;

        [Tag(7, "full screen effect")]
        public AssetRefOrInline_s<FullScreenEffectData> fullScreenEffectDataRef;

        [CanBeNull()]
        [Tag(14)]
        public ParticleEmitterData particleEmitter;

        public float Duration
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The getter returns 0 whatever the asset contains.
                return 0f;
            }
        }
    }
}
