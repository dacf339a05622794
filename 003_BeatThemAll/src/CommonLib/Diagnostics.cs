/*
 * Prints warning messages to standard error, after a "warning: " prefix.
 */
namespace CommonLib.Utils
{
    public static class Diagnostics
    {
        public static void ShowWarning(string message)
        {
            System.Console.Error.WriteLine("warning: " + message);
        }
    }
}
