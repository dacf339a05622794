/*
 * Maps the extras screens' actions onto the gamepad buttons that input polls, with the keyboard
 * read as pad 0. Boot holds one InputMgr reached through Boot.instance(). Each query turns the
 * action into a single button with button_of, then asks input whether that button is pressed (down
 * now, up the frame before) or held on the pads in question.
 */
using Microsoft.Xna.Framework.Input;
using BeatThemAll.MetaGame;

namespace Input
{
    /// <summary>
    /// The actions of the extras screens.
    /// </summary>
    public enum ActionId
    {
        Left, Right, Up, Down,
        Start, PressStart, Select,
        Yes, No,
        ButtonEast, ButtonNorth, ButtonWest, ArcadeButton3,
        LeftAnalogUp, LeftAnalogDown, LeftAnalogLeft, LeftAnalogRight,
        RightAnalogUp, RightAnalogDown, RightAnalogLeft, RightAnalogRight,
    }
}

namespace XInput
{
    /// <summary>
    /// Chooses the pads OnActionIsEqual checks: pad 0 for Keyboard, pads 1 to 3 for Gamepad, every
    /// pad for Any.
    /// </summary>
    public enum InputHardware
    {
        Any,
        Keyboard,
        Gamepad,
    }

    /// <summary>
    /// The game's boot objects: its action input manager.
    /// </summary>
    public sealed class Boot
    {
        /// <summary>
        /// Created once when the class is first used; instance() returns this same object each
        /// time.
        /// </summary>
        static readonly Boot boot = new Boot();
        public InputMgr inputMgr = new InputMgr();

        public static Boot instance() => boot;
    }

    /// <summary>
    /// Actions over the pads input.update polls. The keyboard is pad 0.
    /// </summary>
    public sealed class InputMgr
    {
        /// <summary>
        /// Some actions share a button: Start and PressStart both read Start, No and ButtonEast
        /// both read B. RightAnalogRight and any value not listed fall to the default, the right
        /// stick's right push.
        /// </summary>
        static Buttons button_of(Input.ActionId action)
        {
            switch (action)
            {
                case Input.ActionId.Left: return Buttons.DPadLeft;
                case Input.ActionId.Right: return Buttons.DPadRight;
                case Input.ActionId.Up: return Buttons.DPadUp;
                case Input.ActionId.Down: return Buttons.DPadDown;
                case Input.ActionId.Start:
                case Input.ActionId.PressStart: return Buttons.Start;
                case Input.ActionId.Select: return Buttons.Back;
                case Input.ActionId.Yes: return Buttons.A;
                case Input.ActionId.No:
                case Input.ActionId.ButtonEast: return Buttons.B;
                case Input.ActionId.ButtonNorth: return Buttons.Y;
                case Input.ActionId.ButtonWest: return Buttons.X;
                case Input.ActionId.ArcadeButton3: return Buttons.RightShoulder;
                case Input.ActionId.LeftAnalogUp: return Buttons.LeftThumbstickUp;
                case Input.ActionId.LeftAnalogDown: return Buttons.LeftThumbstickDown;
                case Input.ActionId.LeftAnalogLeft: return Buttons.LeftThumbstickLeft;
                case Input.ActionId.LeftAnalogRight: return Buttons.LeftThumbstickRight;
                case Input.ActionId.RightAnalogUp: return Buttons.RightThumbstickUp;
                case Input.ActionId.RightAnalogDown: return Buttons.RightThumbstickDown;
                case Input.ActionId.RightAnalogLeft: return Buttons.RightThumbstickLeft;
                default: return Buttons.RightThumbstickRight;
            }
        }

        /// <summary>
        /// Pressed this frame on any pad.
        /// </summary>
        public bool OnActionPressed(Input.ActionId action)
        {
            // Returns at the first pad reporting a press; the keyboard, as pad 0, counts like any
            // gamepad.
            for (int pad = 0; pad < input.PadCount; pad++)
                if (input.is_pressed(pad, button_of(action)))
                    return true;
            return false;
        }

        /// <summary>
        /// Indexed by the offset from LeftAnalogUp, so its order must match the enum: Up, Down,
        /// Left, Right. LeftAnalogLeft is LeftAnalogUp + 2, which reads DPadLeft.
        /// </summary>
        static readonly Buttons[] keyboardStick = { Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight };

        /// <summary>
        /// Held on any pad. The keyboard has no sticks: its arrows hold the left stick's actions.
        /// </summary>
        public bool IsActionState(Input.ActionId action)
        {
            // Only the four left-stick actions take this path; pad 0's d-pad counts as the stick
            // in addition to the stick check below.
            if (action >= Input.ActionId.LeftAnalogUp && action <= Input.ActionId.LeftAnalogRight && input.is_held(0, keyboardStick[action - Input.ActionId.LeftAnalogUp]))
                return true;
            for (int pad = 0; pad < input.PadCount; pad++)
                if (input.is_held(pad, button_of(action)))
                    return true;
            return false;
        }

        /// <summary>
        /// Pressed this frame on the given hardware (the keyboard is pad 0, gamepads the others).
        /// </summary>
        public bool OnActionIsEqual(Input.ActionId action, InputHardware hardware_type)
        {
            if (hardware_type == InputHardware.Keyboard)
                return input.is_pressed(0, button_of(action));
            if (hardware_type == InputHardware.Gamepad)
                for (int pad = 1; pad < input.PadCount; pad++)
                    if (input.is_pressed(pad, button_of(action)))
                        return true;
            // Reached for Gamepad when no gamepad pressed the action, giving false, and for Any,
            // which checks every pad including the keyboard.
            return hardware_type == InputHardware.Any && OnActionPressed(action);
        }
    }
}
