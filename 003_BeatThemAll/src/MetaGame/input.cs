/*
 * Polls input on each call to update and keeps two frames of game pad and touch state side by
 * side. It drains pending touch gestures, swaps the previous and current game pad arrays, and
 * refills the current one for each pad up to PadCount; when the first pad is disconnected, the
 * keyboard drives pad 0. Then, unless told not to, it refreshes touch points and touch actions.
 * lastPressInputDeviceKind records the latest device and shows or hides the mouse cursor to match.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CommonLib;
using CommonLib.xna;
using static CommonLib.GamePadButtonEnum;
using static CommonLib.xna.GraphicApiEnum;

namespace BeatThemAll.MetaGame
{
    public static partial class input
    {
        /// <summary>
        /// The two arrays are swapped on each update rather than copied. Both must already hold at
        /// least PadCount entries, since update indexes them without checks.
        /// </summary>
        static GamePadState_s[] previousGamePadStateArray;
        static GamePadState_s[] currentGamePadStateArray;

        /// <summary>
        /// Backing field of lastPressInputDeviceKind. Writes through the property also set cursor
        /// visibility; writes to this field do not.
        /// </summary>
        static InputDeviceKind lastDeviceKind;

        public static bool gamePadCheatsEnabled;

        public static readonly Microsoft.Xna.Framework.Input.Touch.GestureType EnabledGestures =
            Microsoft.Xna.Framework.Input.Touch.GestureType.Tap
            | Microsoft.Xna.Framework.Input.Touch.GestureType.DoubleTap
            | Microsoft.Xna.Framework.Input.Touch.GestureType.FreeDrag
            | Microsoft.Xna.Framework.Input.Touch.GestureType.Pinch
            ;
        /// <summary>
        /// Created when the first gesture arrives and cleared at the start of each update, so it
        /// holds only the current frame's gestures and stays null until any gesture is seen.
        /// </summary>
        static List<Microsoft.Xna.Framework.Input.Touch.GestureSample> gestures;

        static int forcedMenuEntry;

        /// <summary>
        /// Swapped like the game pad arrays. Both lists and touches must be allocated before the
        /// first touch update.
        /// </summary>
        static List<ActionEnum> previousTouchActionList;
        static List<ActionEnum> currentTouchActionList;
        static List<Vec2> touches;
        static Vec2 touchPad;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void update(bool updateTouchInput = true)
        {
            // Clearing first drops the previous frame's gestures, including any that never became
            // actions because that frame skipped the touch update.
            if (gestures != null)
                gestures.Clear();

            // Reads every queued gesture in one frame, so none carry over to the next.
            while (Microsoft.Xna.Framework.Input.Touch.TouchPanel.IsGestureAvailable)
            {
                var gesture = Microsoft.Xna.Framework.Input.Touch.TouchPanel.ReadGesture();
                if (gestures == null)
                {
                    gestures = new List<Microsoft.Xna.Framework.Input.Touch.GestureSample>();
                }
                gestures.Add(gesture);
            }

            // After the swap, current holds the state from two frames ago until its fields are
            // written below. A field left out of the loop would keep that stale value.
            var swappedStateArray = previousGamePadStateArray;
            previousGamePadStateArray = currentGamePadStateArray;
            currentGamePadStateArray = swappedStateArray;

            for (int playerIndex = 0; playerIndex < PadCount; playerIndex++)
            {
                var gamePadState = Microsoft.Xna.Framework.Input.GamePad.GetState((Microsoft.Xna.Framework.PlayerIndex)playerIndex);
                // A, B, X and Y are stored both as ButtonState and as bool, so either form can be
                // read.
                currentGamePadStateArray[playerIndex].buttonStart = gamePadState.Buttons.Start;
                currentGamePadStateArray[playerIndex].buttonBack = gamePadState.Buttons.Back;
                currentGamePadStateArray[playerIndex].buttonA = gamePadState.Buttons.A;
                currentGamePadStateArray[playerIndex].buttonB = gamePadState.Buttons.B;
                currentGamePadStateArray[playerIndex].buttonX = gamePadState.Buttons.X;
                currentGamePadStateArray[playerIndex].buttonY = gamePadState.Buttons.Y;
                currentGamePadStateArray[playerIndex].a = gamePadState.IsButtonDown(Microsoft.Xna.Framework.Input.Buttons.A);
                currentGamePadStateArray[playerIndex].b = gamePadState.IsButtonDown(Microsoft.Xna.Framework.Input.Buttons.B);
                currentGamePadStateArray[playerIndex].x = gamePadState.IsButtonDown(Microsoft.Xna.Framework.Input.Buttons.X);
                currentGamePadStateArray[playerIndex].y = gamePadState.IsButtonDown(Microsoft.Xna.Framework.Input.Buttons.Y);
                currentGamePadStateArray[playerIndex].left = gamePadState.IsButtonDown(Microsoft.Xna.Framework.Input.Buttons.DPadLeft);
                currentGamePadStateArray[playerIndex].right = gamePadState.IsButtonDown(Microsoft.Xna.Framework.Input.Buttons.DPadRight);
                currentGamePadStateArray[playerIndex].up = gamePadState.IsButtonDown(Microsoft.Xna.Framework.Input.Buttons.DPadUp);
                currentGamePadStateArray[playerIndex].down = gamePadState.IsButtonDown(Microsoft.Xna.Framework.Input.Buttons.DPadDown);
                currentGamePadStateArray[playerIndex].l = gamePadState.IsButtonDown(Microsoft.Xna.Framework.Input.Buttons.LeftShoulder);
                currentGamePadStateArray[playerIndex].r = gamePadState.IsButtonDown(Microsoft.Xna.Framework.Input.Buttons.RightShoulder);
                currentGamePadStateArray[playerIndex].analogLeftX = (Fix)gamePadState.ThumbSticks.Left.X;
                // Y axes are negated, so a stick pushed up, which XNA reports as positive, gives a
                // negative value: full up reads 1 and is stored as -1.
                currentGamePadStateArray[playerIndex].analogLeftY = -(Fix)gamePadState.ThumbSticks.Left.Y;
                currentGamePadStateArray[playerIndex].analogRightX = (Fix)gamePadState.ThumbSticks.Right.X;
                currentGamePadStateArray[playerIndex].analogRightY = -(Fix)gamePadState.ThumbSticks.Right.Y;
                currentGamePadStateArray[playerIndex].analogLeftTrigger = (Fix)gamePadState.Triggers.Left;
                currentGamePadStateArray[playerIndex].analogRightTrigger = (Fix)gamePadState.Triggers.Right;
            }
            // Without a connected first pad, the keyboard stands in for it: it overwrites every
            // field of pad 0, and the analog values are zeroed. The mapping is P Start, O Back, Z A,
            // X B, S X, A Y, arrows d-pad, Q L and D R.
            if (!Microsoft.Xna.Framework.Input.GamePad.GetState(Microsoft.Xna.Framework.PlayerIndex.One).IsConnected)
            {
                // The ButtonState fields come from IsKeyUp, so a held key reads Pressed, while the
                // bool fields use IsKeyDown on the same keys.
                var keyboardState = Microsoft.Xna.Framework.Input.Keyboard.GetState();
                currentGamePadStateArray[0].buttonStart = keyboardState.IsKeyUp(Microsoft.Xna.Framework.Input.Keys.P) ? Microsoft.Xna.Framework.Input.ButtonState.Released : Microsoft.Xna.Framework.Input.ButtonState.Pressed;
                currentGamePadStateArray[0].buttonBack = keyboardState.IsKeyUp(Microsoft.Xna.Framework.Input.Keys.O) ? Microsoft.Xna.Framework.Input.ButtonState.Released : Microsoft.Xna.Framework.Input.ButtonState.Pressed;
                currentGamePadStateArray[0].buttonA = keyboardState.IsKeyUp(Microsoft.Xna.Framework.Input.Keys.Z) ? Microsoft.Xna.Framework.Input.ButtonState.Released : Microsoft.Xna.Framework.Input.ButtonState.Pressed;
                currentGamePadStateArray[0].buttonB = keyboardState.IsKeyUp(Microsoft.Xna.Framework.Input.Keys.X) ? Microsoft.Xna.Framework.Input.ButtonState.Released : Microsoft.Xna.Framework.Input.ButtonState.Pressed;
                currentGamePadStateArray[0].buttonX = keyboardState.IsKeyUp(Microsoft.Xna.Framework.Input.Keys.S) ? Microsoft.Xna.Framework.Input.ButtonState.Released : Microsoft.Xna.Framework.Input.ButtonState.Pressed;
                currentGamePadStateArray[0].buttonY = keyboardState.IsKeyUp(Microsoft.Xna.Framework.Input.Keys.A) ? Microsoft.Xna.Framework.Input.ButtonState.Released : Microsoft.Xna.Framework.Input.ButtonState.Pressed;
                currentGamePadStateArray[0].a = keyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Z);
                currentGamePadStateArray[0].b = keyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.X);
                currentGamePadStateArray[0].x = keyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.S);
                currentGamePadStateArray[0].y = keyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.A);
                currentGamePadStateArray[0].left = keyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Left);
                currentGamePadStateArray[0].right = keyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Right);
                currentGamePadStateArray[0].up = keyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Up);
                currentGamePadStateArray[0].down = keyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Down);
                currentGamePadStateArray[0].l = keyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Q);
                currentGamePadStateArray[0].r = keyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.D);
                currentGamePadStateArray[0].analogLeftX = Fix.FP0;
                currentGamePadStateArray[0].analogLeftY = Fix.FP0;
                currentGamePadStateArray[0].analogRightY = Fix.FP0;
                currentGamePadStateArray[0].analogRightX = Fix.FP0;
                currentGamePadStateArray[0].analogLeftTrigger = Fix.FP0;
                currentGamePadStateArray[0].analogRightTrigger = Fix.FP0;
            }

            // With updateTouchInput false, the touch lists, touchPad and touch flags keep last
            // frame's values, even though the gestures were already drained above.
            if (!updateTouchInput)
            {
                return;
            }
            updateTouch();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void updateTouch()
        {
            // Last frame's touch actions move to previous, and this frame's touches replace the
            // old ones.
            var swappedTouchActionList = previousTouchActionList;
            previousTouchActionList = currentTouchActionList;
            currentTouchActionList = swappedTouchActionList;
            // Clearing after the swap empties the list that held actions from two frames ago.
            currentTouchActionList.Clear();
            touches.Clear();
            touchDown = false;
            touchMoved = false;
            foreach (var touch in Microsoft.Xna.Framework.Input.Touch.TouchPanel.GetState())
            {
                touches.Add(new Vec2(touch.Position.X, touch.Position.Y));
                // The |= keeps each flag true once any touch in the frame is Pressed or Moved;
                // with no touches, both stay false.
                touchDown |= touch.State == Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Pressed;
                touchMoved |= touch.State == Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Moved;
            }
            // Each Tap gesture becomes one Select action, so two taps in one frame give two
            // entries; the other gestures add nothing here.
            if (gestures != null)
                foreach (var gesture in gestures)
                    if (gesture.GestureType == Microsoft.Xna.Framework.Input.Touch.GestureType.Tap)
                        currentTouchActionList.Add(ActionEnum.Select);
            // Only the first touch sets touchPad. With no touches, touchPad keeps its last
            // position and the device kind is left unchanged.
            if (touches.Count > 0)
            {
                touchPad = touches[0];
                lastPressInputDeviceKind = InputDeviceKind.touch;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void flush_touch()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void set_forced_menu_entry(int menuEntry, MenuScreen menuScreen)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void add_touch_action(ActionEnum action)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void set_touchpad(Vec2 position)
        {
        }

        public static InputDeviceKind lastPressInputDeviceKind
        {
            get { return lastDeviceKind; }
            // Besides storing the kind, the setter sets cursor visibility: gamepad hides the
            // mouse, touch leaves it as it was, and any other kind shows it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                lastDeviceKind = value;
                switch (lastDeviceKind)
                {
                    case InputDeviceKind.gamepad:
                        Mouse.instance.isVisible = false;
                        System.Diagnostics.Debugger.Log(0, "Warning", "cursor hidden by gamepad (TODO)\r\n");
                        break;

                    case InputDeviceKind.touch:
                        System.Diagnostics.Debugger.Log(0, "Warning", "cursor hidden by touch (TODO)\r\n");
                        break;

                    default:
                        Mouse.instance.isVisible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Both checks read lastDeviceKind directly, so they always agree with
        /// lastPressInputDeviceKind.
        /// </summary>
        public static bool lastPressWasKeyboard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return lastDeviceKind == InputDeviceKind.keyboard; }
        }

        public static bool lastPressWasTouch
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return lastDeviceKind == InputDeviceKind.touch; }
        }
    }
}
