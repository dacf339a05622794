namespace BeatThemAll
{
    /// <summary>
    /// play_rumble_for_player takes a player id, while internal_play_rumble takes a controller id.
    /// </summary>
    public static class rumble
    {
        private static void internal_play_rumble(int controllerId, ControllerRumbleData rumbleData)
        {

        }

        public static void play_rumble_globally(ControllerRumbleData rumbleData)
        {

        }

        public static void play_rumble_for_player(int playerId, ControllerRumbleData rumbleData)
        {

        }

        public static void update()
        {

        }

        public static void reset()
        {

        }
    }
}
