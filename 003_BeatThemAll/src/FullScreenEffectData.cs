/*
 * Holds the settings of a screen-wide effect: shake distance and style, darkening and brightening
 * colours, a zoom factor with a ramp and smoothness, and quake options.
 * feedback_data.play_quake_on_gameplay passes the owning FeedbackData to GameGraphics only when
 * its fullScreenEffectDataRef is not null.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll
{
    [EditableAsset("Full Screen Effect", "Fx", "Fx")]
    [ProtoRoot(false)]
    public sealed class FullScreenEffectData
    {
        [Tooltip("In seconds, -1 = permanent")]
        [Tag(1)]
        public float duration;

        [Tag(7, "is decorative")]
        public bool isDecorative;

        [Tooltip("In units")]
        [Tag(2)]
        public float screenShakeDistance;

        public enum shakeStyle
        {
            omni,
            omniRampUpDown,
            vertical,
            horizontal,
            verticalBounce,
            verticalBounceMore,
            forwardBounce,
            oceanWaves,
            omniRampUp,
        }

        [Tooltip("OceanWaves is the only style that persists when the game is paused.")]
        [Tag(3)]
        public shakeStyle style;

        [Tag(4)]
        public Color_s darkenScreen = Color_s.white;

        [Tooltip("Adding a constant value on top of the screen,\npremultiplied. Alpha0 is additive, Alpha0 is opaque.")]
        [Tag(8)]
        public Color_s brightenScreen = Color_s.black0;

        [Tag(9)]
        public bool brightToDark = false;

        [Tooltip("Multiplies the FOV: 1:no effect, 2: zommed out, .5: zoomed in")]
        [Tag(5)]
        public float zoomFactor = 1.0f;
        public enum zoomStyle
        {
            constant,
            zoomIn,
            zoomOut,
            zoomInOut,
            /// <summary>
            /// count is the number of real ramp styles, not a style of its own.
            /// </summary>
            count
        }
        [Tag(11, null)]
        public zoomStyle zoomRamp = zoomStyle.constant;
        [DragAttribute(0.01f, 0.0f, 1.0f, 1.0f)]
        [Tag(12, null)]
        public float zoomSmoothness = 0.5f;

        [DragAttribute(0.01f, 0.0f, 1.0f, 1.0f)]
        [Tag(6)]
        public Fix quakeAmount = 0.5f;

        [Tag(10)]
        public bool quakeOnDestroyables = true;
    }
}
