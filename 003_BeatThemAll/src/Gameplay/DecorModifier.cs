/*
 * Declares the editable modifiers that attach to decor groups, plus runtime component state built
 * from a modifier. Each DecorModifier subtype carries a distinct Tag number from 1 to 8 and its
 * own settings, and each overrides update(dt). Displacement and Elevator expose a value through
 * CurrentDisplacement, and ScrollerSpeed through CurrentSpeedModifier. _decorObject links a
 * modifier to its owning group. DecorComponentInstance keeps a reference to the modifier it was
 * created from, and its BlinkSmoothColor subtype holds timer and colour state for the matching
 * blink modifier.
 */
using CommonLib;
using System.Numerics;
using ProtoBuf;
using static CommonLib.Misc;
using System.Runtime.CompilerServices;
namespace BeatThemAll.Gameplay;
using static DecorObject;

public class DecorComponentInstance
{
    /// <summary>
    /// Assigned only by the constructor that takes a modifier; the parameterless constructor leaves
    /// it null.
    /// </summary>
    public readonly DecorModifier _data;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DecorComponentInstance()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DecorComponentInstance(DecorModifier decorModifier)
    {
        _data = decorModifier;
    }

    /// <summary>
    /// Runtime counterpart of DecorModifier.BlinkSmoothColor; the base constructor stores that
    /// modifier in _data.
    /// </summary>
    public sealed class BlinkSmoothColor : DecorComponentInstance
    {
        [Tag(1)] public float timer;
        [Tag(2)] public Vec4 colorNext;
        [Tag(3)] public Vec4 colorLast;
        [Tag(4)] public float onOff;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlinkSmoothColor(DecorModifier.BlinkSmoothColor a) : base(a)
        {
        }
    }
}

public abstract class DecorModifier
{
    /// <summary>
    /// Declared non-null with null!, so it is expected to be assigned after construction.
    /// </summary>
    public DecorObject.Group _decorObject = null!;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public abstract void update(float dt);

    /// <summary>
    /// The base is a get-only auto-property that nothing assigns, so it returns a zero Vec2 unless
    /// a subtype overrides it.
    /// </summary>
    public virtual Vec2 CurrentDisplacement
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    /// <summary>
    /// As with CurrentDisplacement, the base returns 0 unless a subtype overrides it.
    /// </summary>
    public virtual float CurrentSpeedModifier
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    [Tag(1)]
    public sealed class Visibilty : DecorModifier
    {
        [Tag(2)] public NameAndStep_s[] childToShowArray = null!;

        /// <summary>
        /// Each entry pairs a child's name with a step value.
        /// </summary>
        public struct NameAndStep_s
        {
            [Tag(1)] public string name;
            [Tag(2)] public int step;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void update(float dt)
        {
        }
    }

    [Tag(2)]
    public sealed class Survival : DecorModifier
    {
        [Tag(1)] public string[] backgroundArray = null!;
        [Tag(2)] public int levelPerBackground;
        [Tag(3)] public string[] layerArray = null!;
        [Tag(4)] public ExclusionGroup[] exclusionGroupArray = null!;

        /// <summary>
        /// These two runtime fields carry no Tag attribute, unlike the settings above.
        /// </summary>
        public string[] activeLayerArray = null!;
        public int lastStateStep;

        public sealed class ExclusionGroup
        {
            [Tag(1)] public string[] exclusionArray = null!;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ExclusionGroup()
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void update(float dt)
        {
        }
    }

    [Tag(3)]
    public sealed class Displacement : DecorModifier
    {
        [Tag(1)] public MotionData[]? motions;

        /// <summary>
        /// These private runtime fields carry no Tag attribute and start at their defaults: 0, 0
        /// and a zero vector.
        /// </summary>
        private float totalTime;
        private int lastStep;
        private Vec2 displacement;

        public sealed class MotionData
        {
            [Tag(1)] public Vec2 displacement;
            [Tag(2), Tooltip("in frames")] public int time;
            [Tag(3)] public Vec2 accelerationFactor;

            /// <summary>
            /// Defaults to step 0.
            /// </summary>
            [Tag(4),
             Tooltip("There can only be one motion per step")]
            public int associatedStep = 0;

            [Tag(5)] public bool reverse;
        }

        public sealed override Vec2 CurrentDisplacement
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => displacement;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void update(float dt)
        {
        }
    }

    [Tag(4)]
    public sealed class Elevator : DecorModifier
    {
        [Tag(1), Tooltip("is required to have a scrolling sprite animation")]
        public string scroller = "";

        [Tag(2), Tooltip("Not required, but can help make things look good. Can have more than one, e.g. for the last level.")]
        public string[]? toppers = null;

        [Tag(3)] public Vec2 distance;
        [Tag(4)] public Vec2 speed;

        [Tag(5)] public int associatedStep;

        /// <summary>
        /// Private runtime state with no Tag attribute, starting at 0 and a zero vector.
        /// </summary>
        private int stateStep;
        private float timer;
        private Vec2 displacement;

        public sealed override Vec2 CurrentDisplacement
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => displacement;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void update(float dt)
        {
        }
    }

    [Tag(5)]
    public sealed class ScrollerSpeed : DecorModifier
    {
        [Tag(1), Tooltip("multiplier on the base speed")]
        public float speedFactor;

        [Tag(2)] public int step;

        [Tag(3), Tooltip("in seconds")] public float transitionTime;

        /// <summary>
        /// Starts at 0, so CurrentSpeedModifier reads 0 until a value is stored here.
        /// </summary>
        private float currentSpeedFactor;

        public sealed override float CurrentSpeedModifier
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => currentSpeedFactor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void update(float dt)
        {
        }
    }

    [Tag(6)]
    public sealed class MusicSyncEvent : DecorModifier
    {
        [Tag(1)] public int show;
        [Tag(2)] public int hide;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void handle_event(int eventId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void update(float dt)
        {
        }
    }

    [Tag(7)]
    public sealed class SelfVisibilty : DecorModifier
    {
        /// <summary>
        /// CanBeNull marks this condition as optional.
        /// </summary>
        [Tag(1), CanBeNull] public DecorCondition condition;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void update(float dt)
        {
        }
    }

    [Tag(8)]
    public sealed class BlinkSmoothColor : DecorModifier
    {
        [Tag(1), Tooltip("in Hz (cycle/second)")]
        public float frequency;

        [Tag(2), Tooltip("Will oscillate between colorA and colorB")]
        public Color_s colorA;

        [Tag(3), Tooltip("Will oscillate between colorA and colorB")]
        public Color_s colorB;

        /// <summary>
        /// Drag limits editing to the range -1 to 1 in steps of 0.01.
        /// </summary>
        [Tag(4)]
        [Tooltip("-1: step, 0: linear 1: full smooth")]
        [Drag(0.01f, -1, 1)]
        public float smoothness;

        /// <summary>
        /// Drag limits editing to the range 0 to 1 in steps of 0.01.
        /// </summary>
        [Tag(5), Tooltip("0: clean, 1: full random")]
        [Drag(0.01f, 0, 1)]
        public float randomness;

        /// <summary>
        /// Optional, like the condition on SelfVisibilty.
        /// </summary>
        [Tag(6), CanBeNull] public DecorCondition? activeCondition;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void update(float dt)
        {
        }
    }
}
