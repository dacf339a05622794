using CommonLib;

namespace BeatThemAll
{
    /// <summary>
    /// How the effect's particle emitter follows the sprite it is attached to (AnimatedSprite.update_effects).
    /// </summary>
    public sealed partial class AnimatedSpriteEffectData
    {
        /// <summary>
        /// The sprite the emitter spawns, null when the effect emits no particles.
        /// </summary>
        public AnimatedSpriteData particle => emitParticles ? particleSprite.Get() : null;

        /// <summary>
        /// In seconds: the last particle lives particleLife frames (30 per second) after the effect ends.
        /// </summary>
        public float loopEmitLength => particleLife / AnimatedSprite.FramesPerSecond;

        /// <summary>
        /// The emitter is moved to the sprite's position.
        /// </summary>
        public bool effect_position => emitParticles;

        /// <summary>
        /// Height of the emitter above the sprite's position.
        /// </summary>
        public Fix optional_height => (Fix)emitOffset.z;

        /// <summary>
        /// The emitter faces the way the sprite faces.
        /// </summary>
        public bool effect_centered_orientation => emitParticles;

        /// <summary>
        /// The emitter covers the sprite, so it is only visible where the sprite can be.
        /// </summary>
        public bool effect_attached => emitOverWholeSurface;
    }
}
