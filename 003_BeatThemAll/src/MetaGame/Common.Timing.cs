namespace Common
{
    public static class Timing
    {
        /// <summary>
        /// Seconds of the frame being run.
        /// </summary>
        public static float delta_time => BeatThemAll.Time.frameTime;
    }

    public static class Serialization
    {
        /// <summary>
        /// The index of value in names, -1 when it is not there.
        /// </summary>
        public static int index_from_str(string value, string[] names) => System.Array.IndexOf(names, value);
    }
}
