using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll
{
    /// <summary>
    /// The touch-pad configuration gesture: the fingers put down on the configuration grid.
    /// </summary>
    public static class FingersToCheck2
    {
        public static List<Vec2> totalTouchCheck = new List<Vec2>();

        /// <summary>
        /// Keeps the touches of this frame; true while fingers are down.
        /// </summary>
        public static bool Checker(List<Vec2> touches)
        {
            totalTouchCheck.Clear();
            totalTouchCheck.AddRange(touches);
            return touches.Count != 0;
        }
    }
}
