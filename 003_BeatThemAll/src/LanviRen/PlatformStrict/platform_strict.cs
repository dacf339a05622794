/*
 * Gathers the platform calls for graphics setup, gamepad reading, controller info and touch
 * gestures; the gamepad query is the only one with outputs, and it returns the same idle state for
 * any controller index.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace LanviRen.PlatformStrict
{
    public static class platform_strict
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void graphics_initialize(IServiceProvider serviceProvider)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void get_game_pad_state(int controllerIndex, out bool connected, out float leftStickX, out float leftStickY, out bool leftShoulder, out bool leftTrigger, out bool dpadUp, out bool dpadDown, out bool dpadLeft, out bool dpadRight, out bool a, out bool b, out bool x, out bool y)
        {
            // C# requires every out parameter to be set before returning, and this chained
            // assignment sets each flag to false, so the pad reads as disconnected with no button
            // pressed.
            connected = leftShoulder = leftTrigger = dpadUp = dpadDown = dpadLeft = dpadRight = a = b = x = y = false;
            // Both stick axes read zero, meaning centred.
            leftStickX = leftStickY = 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void set_gamepad_info(int controllerId, int mapping, byte r, byte g, byte b)
        {
        }

        /// <summary>
        /// The list is left as passed, so callers get no new gestures.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void update_gestures(System.Collections.Generic.List<GestureSample> l)
        {
        }
    }
}
