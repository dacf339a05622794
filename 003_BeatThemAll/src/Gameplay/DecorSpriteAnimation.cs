/*
 * Defines the animations that can drive a decor sprite. An abstract base holds a _parent link to
 * the DecorObject.Sprite and virtual update(float) and reset() hooks, and sealed variants scroll,
 * blink on and off, pulse alpha or colour, rotate, move back and forth or quake. Each variant
 * carries its own class Tag number and exposes its settings as tagged fields with editor drag
 * ranges and tooltips. Untagged fields such as timers, offsets and current values are working
 * state kept apart from those settings.
 */
using CommonLib;

namespace BeatThemAll.Gameplay;

public abstract partial class DecorSpriteAnimation : DecorObject
{
    /// <summary>
    /// The sprite this animation acts on; Blink reads its rectangle through GetRect2 to test
    /// whether it is on screen.
    /// </summary>
    public DecorObject.Sprite _parent;

    /// <summary>
    /// Scroll, Blink, BlinkSmooth, BlinkSmoothColor, Rotate and Quake override update, and Blink
    /// alone also overrides reset, so BackAndForth keeps these base versions.
    /// </summary>
    public virtual void update(float a)
    {
    }

    public virtual void reset()
    {
    }

    [Tag(1)]
    public sealed class Scroll : DecorSpriteAnimation
    {
        [Tag(1), Drag(0.01f)] public Vec2 speed;
        [Tag(2), Tooltip("Won't be randomized at init time.")] public bool keepSynced;
        
        public bool init;
        public Vec2 offset;
		
        public sealed override void update(float a)
        {
        }
    }

    [Tag(2)]
    public sealed class Blink : DecorSpriteAnimation
    {
        public enum BlinkTypeEnum
        {
            loop,
            oneShotStartWithOn,
            oneShotStartWithOff,
        }

        [Tag(1, "ON duration", true)] public float onDuration;
        [Tag(2, "ON duration added random", true)] public float onDurationAddedRandom;
        [Tag(5, "ON Feedback", true)][Tooltip("Triggered when switching ON")] public AssetRef_s<FeedbackData> onFeedback;
        
        [Tag(3, "OFF duration", true)] public float offDuration;
        [Tag(4, "OFF duration added random", true)] public float offDurationAddedRandom;
        [Tag(6, "OFF Feedback", true)][Tooltip("Triggered when switching OFF")] public AssetRef_s<FeedbackData> offFeedback;
        
        [Tag(7)] public BlinkTypeEnum type;
        [Tag(8)] public bool playFeedbacksOnlyWhenVisible;
        
        private float _timer;
        private bool _visible;

        public sealed override void reset()
        {
        }

        /// <summary>
        /// Short-circuits: with playFeedbacksOnlyWhenVisible false the result is true and on_screen
        /// is never called; with it true, feedbacks play only while the parent's rectangle is on
        /// screen.
        /// </summary>
        bool PlayFeedbacks => !playFeedbacksOnlyWhenVisible || on_screen(_parent.GetRect2());

        public sealed override void update(float a)
        {
        }
    }

    [Tag(3)]
    public sealed class BlinkSmooth : DecorSpriteAnimation
    {
        /// <summary>
        /// A frequency of 2 Hz means two full cycles per second, so one cycle lasts 0.5 seconds.
        /// </summary>
        [Tag(1), Tooltip("in Hz (cycle/second)")] public float frequency;
        [Tag(2), Drag(0.01f, 0, 1), Tooltip("Min and Max values between 0 (invisible) and 1 (opaque)")] public Vec2 range;
        [Tag(3), Drag(0.01f, -1, 1), Tooltip("-1: step, 0: linear 1: full smooth")] public float smoothness;
        [Tag(4), Drag(0.01f, 0, 1), Tooltip("0: clean, 1: full random")] public float randomness;
        
        private float _timer;
        private float _alphaNext;
        private float _alphaLast;
        private float _onOff;

        public sealed override void update(float a)
        {
        }
    }


    /// <summary>
    /// Same controls as BlinkSmooth, except that the colour pair colorA/colorB replaces the alpha
    /// range and the working values are Vec4 colours instead of single floats.
    /// </summary>
    [Tag(6)]
    public sealed class BlinkSmoothColor : DecorSpriteAnimation
    {
        [Tag(1), Tooltip("in Hz (cycle/second)")] public float frequency;
        [Tag(2), Tooltip("Will oscillate between colorA and colorB")] public Color_s colorA;
        [Tag(3), Tooltip("Will oscillate between colorA and colorB")] public Color_s colorB;
        [Tag(4), Drag(0.01f, -1, 1), Tooltip("-1: step, 0: linear 1: full smooth")] public float smoothness;
        [Tag(5), Drag(0.01f, 0, 1), Tooltip("0: clean, 1: full random")] public float randomness;

        private float _timer;
        private Vec4 _colorNext;
        private Vec4 _colorLast;
        private float _onOff;

        public sealed override void update(float a)
        {
        }
    }

    [Tag(4)]
    public sealed class Rotate : DecorSpriteAnimation
    {
        /// <summary>
        /// At 0.5 rotation per second, a full turn takes two seconds.
        /// </summary>
        [Tag(1), Drag(0.01f), Tooltip("In rotation per second.")] public float speed;
        [Tag(2), Tooltip("To de-phase a group of rotations. With speed 0,\nit's the base angle at which it will be shown.")]
        public float offset;
        [Tag(3, "Oscillator random"), Drag(0.1f, 1, 4), Tooltip("1: regular, 4: random\nWith low amount and high speed, can simulate friction.")] public int oscRandom;
        [Tag(4, "Oscillator amount"), Drag(0.01f), Tooltip("To add a left-right motion on top of the rotation.\n1 = one half-cycle on each side.")] public float oscAmplitude;
        [Tag(5, "Oscillator speed"), Drag(0.01f), Tooltip("In full cycle per second.\nWith the right timing and amount,you\ncan make it stop before moving again.")] public float oscFrequency;
        [Tag(6, "Anchor")] public Vec2 anchor;
        
        /// <summary>
        /// Four fixed factors from 1.0 to 1.4; BackAndForth declares an identical table of its own.
        /// </summary>
        static readonly float[] rFrq = { 1.0f, 1.2f, 1.3f, 1.4f };

		
        public sealed override void update(float a)
        {
        }
    }

    /// <summary>
    /// Shares Rotate's oscillator fields and factor table, but its main cycle moves the sprite
    /// along motion instead of turning it.
    /// </summary>
    [Tag(7)]
    public sealed class BackAndForth : DecorSpriteAnimation
    {
        [Tag(1), Drag(0.01f), Tooltip("In cycle per second.")] public float speed;
        [Tag(2), Tooltip("To de-phase a group of motions. With speed 0,\nit's the base offset at which it will be shown.")] public float offset;
        [Tag(3, "Oscillator random"), Drag(0.1f, 1, 4), Tooltip("1: regular, 4: random\nWith low amount and high speed, can simulate friction.")] public int oscRandom;
        [Tag(4, "Oscillator amount"), Drag(0.01f), Tooltip("To add a left-right motion on top of the main cycle.\n1 = one half-cycle on each side.")] public float oscAmplitude;
        [Tag(5, "Oscillator speed"), Drag(0.01f), Tooltip("In full cycle per second.\nWith the right timing and amount,you\ncan make it stop before moving again.")] public float oscFrequency;
        [Tag(6, "Motion"), Tooltip("How far in X and Y it goes, before going the same in the opposite direction")] public Vec2 motion;
        [Tag(7, "Flip On Return"), Tooltip("Flipping on the way back. Think of a fish.")] public bool flipOnReturn;
        
        static readonly float[] rFrq = { 1.0f, 1.2f, 1.3f, 1.4f };
    }

    [Tag(5)]
    public sealed class Quake : DecorSpriteAnimation
    {
        /// <summary>
        /// count is not a quake type: as the last member it equals the number of types before it,
        /// 4, so it can serve as a bound.
        /// </summary>
        public enum QuakeTypeEnum
        {
            bounceVertical,
            bounceLeft,
            bounceRight,
            vibrate,
            count,
        }
		
        [Tag(1), Drag(0.01f, 0, 5), Tooltip(".5: small objects\n1: normal\n2:bigger orbjects\n5:max")] public float mass;
        [Tag(2)] public QuakeTypeEnum type;
        
        public float _speed;
        public float _position;
		
        public sealed override void update(float a)
        {
        }
    }
}
