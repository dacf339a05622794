/*
 * Holds the editable settings of a sprite effect: timing, particle emission, glow, shield,
 * colorize and palette. Each field carries its own Tag number, and the numbers do not follow field
 * order. FeedbackData embeds two instances of this class, one for the sprite giving a hit and one
 * for the sprite receiving it.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll
{
    [EditableAsset("Sprite Effect", "Fx", "Fx")]
    [ProtoRoot(false)]
    public sealed partial class AnimatedSpriteEffectData
    {
        [TooltipAttribute("In seconds")]
        [Tag(14)]
        public float duration = -1.0f;

        [TooltipAttribute("In seconds.\nIf looping, beware the effect won't remove itself.\n-1 to not loop.")]
        [Tag(21)]
        public float pauseBeforeLoop = -1.0f;

        [Tag(01)]
        public bool emitParticles = false;
        [DragAttribute(0.1f, 0, 64.0f, 1.0f)]
        [TooltipAttribute("Start and end values.\nFrames to wait between spawning of particle, 0 to spawn every frames. Negative to spawn more than once?")]
        [Tag(2)]
        public IntVec2 emitPeriod = 1;

        [Tag(25)]
        public bool desyncPeriod = true;

        [Tag(3)]
        [TooltipAttribute("Frames before it disappears")]
        public int particleLife = 1;

        [Tag(15)]
        [TooltipAttribute("Base angle and random spread. In degrees.")]
        public Vec2 particleRotation = 90.0f;
        [Tag(4)]
        public AnimatedParticlesManager.FadeEnum particleFade = AnimatedParticlesManager.FadeEnum.fadeOut;
        [Tag(5)]
        public Color_s particleColor = Color_s.white;
        [Tag(6)]
        public AnimatedParticlesManager.BlendEnum particleColorize = AnimatedParticlesManager.BlendEnum.colorize;
        [TooltipAttribute("Leave empty to use the current animation's frame as particle")]
        [Tag(7)]
        public AssetRef_s<AnimatedSpriteData> particleSprite;
        [Tag(8)]
        public Vec3 emitOffset = 0;

        [TooltipAttribute("To cover a character with electricity, for example.")]
        [Tag(22)]
        public bool emitOverWholeSurface;

        [DragAttribute(0.001f, 0, 0, 1.0f)]
        [Tag(9)]
        public Vec3 particleVelocity;

        [Tag(10)]
        public bool useGlow;
        [Tag(11)]
        public Color_s glowColor = Color_s.white;
        [Tag(12)]
        public float glowRadius = 10.0f;
        [Tag(13)]
        public float glowBias;
        [Tag(20)]
        public float glowAnim = 100.0f;

        [Tag(16)]
        public bool useShield;
        [Tag(17)]
        public Color_s shieldColor = Color_s.white;
        [Tag(18)]
        public float shieldSpread = 0.5f;

        [Tag(19)]
        public Vec2 shieldAngle = 360;

        [Tag(23)]
        public bool useColorize;
        [Tag(24)]
        public Color_s colorizeColor = Color_s.white;

        [TooltipAttribute("Overrides or sets the color transposition palette")]
        [Tag(26)]
        public AssetRef_s<TextureProxy> palette;
    }
}
