namespace BeatThemAll
{
    /// <summary>
    /// The duration of the frame being run, in seconds (set by program.update).
    /// </summary>
    public static class Time
    {
        public static float frameTime = 1f / 60f;

        public static float DeltaSec
        {
            get => frameTime;
        }
    }
}
