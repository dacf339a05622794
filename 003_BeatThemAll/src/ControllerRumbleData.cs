/*
 * Describes one controller rumble as two layers, fat and thin, each with a frame duration, an
 * intensity from 0 to 1 and a shape. rumble.internal_play_rumble reads only defaultRumble and
 * copies each layer into a per-controller Layer_s.
 */
using CommonLib;

namespace BeatThemAll
{
    [EditableAsset("Controller Rumble", "Fx", "Fx")]
    [ProtoRoot(false)]
    public sealed class ControllerRumbleData
    {
        [Tooltip("Default Rumble, the xBone's one.")]
        [Tag(1)]
        public Rumble defaultRumble;

        public sealed class Rumble
        {
            [Tooltip("In frames")]
            [Tag(1)]
            public int fatDuration = 30;
            [Tooltip("0..1")]
            [Tag(2)]
            public float fatIntensity = 0.5f;
            public enum ShapeEnum
            {
                normal,
                rampUp,
                rampDown,
                rampUpDown,
                /// <summary>
                /// Not a real shape: Layer_s.Value's switch has no case for it, so it plays like
                /// normal at constant intensity.
                /// </summary>
                count
            }
            [Tooltip("We can add any shape we need. Feel free to ask!")]
            [Tag(4)]
            public ShapeEnum fatShape = ShapeEnum.normal;
            [Tooltip("In frames")]
            [Tag(5)]
            public int thinDuration = 0;
            [Tooltip("0..1")]
            [Tag(3)]
            public float thinIntensity = 0.5f;
            [Tooltip("We can add any shape we need. Feel free to ask!")]
            [Tag(6)]
            public ShapeEnum thinShape = ShapeEnum.normal;
        }
    }
}
