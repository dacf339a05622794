/*
 * Drives controller vibration for four controllers, each with a fat layer and a thin layer.
 * Playing a rumble replaces both layers and sets the motors at once through GamePad.SetVibration.
 * update advances the running layers by one frame and sets the motors again, so it must run once
 * per game frame for rumbles to end. reset silences every controller.
 */
using Microsoft.Xna.Framework.Input;

namespace BeatThemAll
{
    public static class rumble
    {
        /// <summary>
        /// One layer (fat: low-frequency motor, thin: high-frequency motor) playing on a controller.
        /// </summary>
        public struct Layer_s
        {
            public int frame, duration;
            public float intensity;
            public ControllerRumbleData.Rumble.ShapeEnum shape;

            public float Value
            {
                get
                {
                    // A duration of 0 makes the layer silent from the start.
                    if (frame >= duration)
                        return 0.0f;
                    // With duration 5, frames 0 to 4 give t = 0, 0.25, 0.5, 0.75 and 1; rampUpDown
                    // then peaks at frame 2 and is 0 at frames 0 and 4. With duration 1, t is 0,
                    // so rampUp gives 0 and rampDown gives full intensity.
                    float t = duration <= 1 ? 0.0f : (float)frame / (duration - 1);
                    switch (shape)
                    {
                    case ControllerRumbleData.Rumble.ShapeEnum.rampUp: return intensity * t;
                    case ControllerRumbleData.Rumble.ShapeEnum.rampDown: return intensity * (1.0f - t);
                    case ControllerRumbleData.Rumble.ShapeEnum.rampUpDown: return intensity * (1.0f - System.Math.Abs(2.0f * t - 1.0f));
                    // Covers normal and also count.
                    default: return intensity;
                    }
                }
            }
        }

        public const int ControllerCount = 4;
        /// <summary>
        /// Indexed by controller id. Layers start at the default with duration 0, so they are
        /// silent.
        /// </summary>
        public static readonly Layer_s[] fatByController = new Layer_s[ControllerCount];
        public static readonly Layer_s[] thinByController = new Layer_s[ControllerCount];

        private static void internal_play_rumble(int controllerId, ControllerRumbleData rumbleData)
        {
            // Null data or an id outside 0 to 3 is ignored, and whatever was playing on that
            // controller keeps going.
            if (rumbleData == null || rumbleData.defaultRumble == null || controllerId < 0 || controllerId >= ControllerCount)
                return;
            var r = rumbleData.defaultRumble;
            // Both new layers start at frame 0 and replace any layer still running on that
            // controller.
            fatByController[controllerId] = new Layer_s { duration = r.fatDuration, intensity = r.fatIntensity, shape = r.fatShape };
            thinByController[controllerId] = new Layer_s { duration = r.thinDuration, intensity = r.thinIntensity, shape = r.thinShape };
            apply(controllerId);
        }

        private static void apply(int controllerId)
        {
            GamePad.SetVibration(controllerId, fatByController[controllerId].Value, thinByController[controllerId].Value);
        }

        public static void play_rumble_globally(ControllerRumbleData rumbleData)
        {
            for (int i = 0; i < ControllerCount; ++i)
                internal_play_rumble(i, rumbleData);
        }

        /// <summary>
        /// Player n plays with controller n.
        /// </summary>
        public static void play_rumble_for_player(int playerId, ControllerRumbleData rumbleData)
        {
            internal_play_rumble(playerId, rumbleData);
        }

        /// <summary>
        /// Once per frame: advances every layer by a frame and sets the motors.
        /// </summary>
        public static void update()
        {
            for (int i = 0; i < ControllerCount; ++i)
            {
                // When a layer reaches its duration, the last apply already sent 0. With duration
                // 3, the motor stops on the third update, and later updates skip the idle
                // controller.
                if (fatByController[i].frame >= fatByController[i].duration && thinByController[i].frame >= thinByController[i].duration)
                    continue;
                ++fatByController[i].frame;
                // Both frames advance even when only one layer is still running; the finished
                // layer keeps returning 0.
                ++thinByController[i].frame;
                apply(i);
            }
        }

        public static void reset()
        {
            for (int i = 0; i < ControllerCount; ++i)
            {
                fatByController[i] = default;
                thinByController[i] = default;
                // Default layers have duration 0, so this sends zero to both motors of every
                // controller.
                apply(i);
            }
        }
    }
}
