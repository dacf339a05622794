/*
 * Answers button queries from two arrays of polled pad states, one for the current frame and one
 * for the previous, each PadCount long. pad_state returns a reference into either array, so
 * callers and tests read or write a state in place. is_held reduces one state to a yes or no per
 * button, and is_pressed compares both frames to detect a new press.
 */
using System.Collections.Generic;
using CommonLib;
using Microsoft.Xna.Framework.Input;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// Queries on the states input.update polled: held now, and pressed since the last frame.
    /// </summary>
    public static partial class input
    {
        public const int PadCount = 4;

        /// <summary>
        /// Builds the arrays once, before any member is used; a pad index of PadCount or more
        /// throws.
        /// </summary>
        static input()
        {
            previousGamePadStateArray = new GamePadState_s[PadCount];
            currentGamePadStateArray = new GamePadState_s[PadCount];
            previousTouchActionList = new System.Collections.Generic.List<ActionEnum>();
            currentTouchActionList = new System.Collections.Generic.List<ActionEnum>();
            touches = new System.Collections.Generic.List<Vec2>();
        }

        public static IEnumerable<Vec2> Touches => touches;
        public static bool touchDown;
        public static bool touchMoved;

        /// <summary>
        /// The state of one pad, this frame or the previous one (tests set it the same way).
        /// </summary>
        public static ref GamePadState_s pad_state(int pad, bool previous = false)
        {
            // Returned by reference, so writes through it change the stored frame state, not a
            // copy.
            return ref (previous ? previousGamePadStateArray : currentGamePadStateArray)[pad];
        }

        public static bool is_held(int pad, Buttons button, bool previous = false)
        {
            ref GamePadState_s s = ref pad_state(pad, previous);
            switch (button)
            {
                case Buttons.Start: return s.buttonStart == ButtonState.Pressed;
                case Buttons.Back: return s.buttonBack == ButtonState.Pressed;
                case Buttons.A: return s.a;
                case Buttons.B: return s.b;
                case Buttons.X: return s.x;
                case Buttons.Y: return s.y;
                case Buttons.DPadLeft: return s.left;
                case Buttons.DPadRight: return s.right;
                case Buttons.DPadUp: return s.up;
                case Buttons.DPadDown: return s.down;
                case Buttons.LeftShoulder: return s.l;
                case Buttons.RightShoulder: return s.r;
                // Triggers and sticks count as held only past half deflection; exactly 0.5 is not
                // held.
                case Buttons.LeftTrigger: return (float)s.analogLeftTrigger > 0.5f;
                case Buttons.RightTrigger: return (float)s.analogRightTrigger > 0.5f;
                case Buttons.RightThumbstickLeft: return (float)s.analogRightX < -0.5f;
                case Buttons.RightThumbstickRight: return (float)s.analogRightX > 0.5f;
                // Y grows downward for both sticks: a negative value reads as Up and a positive
                // one as Down.
                case Buttons.RightThumbstickUp: return (float)s.analogRightY < -0.5f;
                case Buttons.RightThumbstickDown: return (float)s.analogRightY > 0.5f;
                case Buttons.LeftThumbstickLeft: return (float)s.analogLeftX < -0.5f;
                case Buttons.LeftThumbstickRight: return (float)s.analogLeftX > 0.5f;
                case Buttons.LeftThumbstickUp: return (float)s.analogLeftY < -0.5f;
                case Buttons.LeftThumbstickDown: return (float)s.analogLeftY > 0.5f;
                // Unlisted buttons, such as the stick clicks, are never held.
                default: return false;
            }
        }

        public static bool is_pressed(int pad, Buttons button)
        {
            // True only on the first frame of a hold: A up last frame and down now gives true,
            // down in both frames gives false.
            return is_held(pad, button) && !is_held(pad, button, true);
        }
    }
}
