/*
 * Touch-pad component. The data adds no fields. The instance carries an Orientation from a
 * nine-member enum, eight directions in clockwise order from UP=0 followed by IDLE, plus readonly
 * area settings. Its touch update does nothing.
 */
using CommonLib;
using Microsoft.Xna.Framework;

namespace BeatThemAll
{
    public sealed class GuiTouchPadComponentData : GuiComponentData
    {
        // no extra fields
    }

    public sealed class GuiTouchPadComponentInstance : GuiComponentInstanceBase<GuiTouchPadComponentData>
    {
        #region Internal
        public enum TouchPadOrientation { UP=0, UP_RIGHT, RIGHT, RIGHT_DOWN, DOWN, DOWN_LEFT, LEFT, LEFT_UP, IDLE };
        public TouchPadOrientation Orientation;

        readonly float percentageDeadZone;
        readonly float percentageMagnitude;
        readonly float percentageIncreaseArea;

        readonly float minimumWidth;
        readonly float minimumHeight;
        #endregion

        #region Prefab and draw functions
        [M(O.NoInlining)] protected sealed override void internal_touch_update(GuiTouchPadComponentData data) { }
        #endregion

    }
}
