using System;

namespace BeatThemAll.MetaGame
{
    public static class Logger
    {
        public static void debug(string text) => System.Diagnostics.Debug.WriteLine(text);
        public static void info(string text) => Console.WriteLine(text);
        public static void error(string text) => Console.Error.WriteLine(text);
    }

    public static class Td
    {
        /// <summary>
        /// The exception for a member a type does not support.
        /// </summary>
        public static Exception Throw() => new NotSupportedException();
    }

    /// <summary>
    /// Raised when a screen's transition out ends.
    /// </summary>
    public static class OnTransitionOutEnd
    {
        public static event System.Action ended;

        public static void on_and_call(System.Action callback)
        {
            callback();
            ended?.Invoke();
        }
    }

    /// <summary>
    /// The state of the running contest (scores shared by the players of one game mode).
    /// </summary>
    public static class contest
    {
        public static int score;

        public static void reset()
        {
            score = 0;
        }
    }
}
