using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The depth-sorted draw list the particles (and other sorted drawables) are put in each frame.
    /// </summary>
    public static partial class GameGlobals
    {
        /// <summary>
        /// Depth of the gameplay plane, and how far in front of it the ground (z 0) is drawn.
        /// </summary>
        public static float gameplayDepth = 100.0f;
        public static float gameplayPlaneInterval = 20.0f;

        static readonly List<ISortedDrawable> drawList = new List<ISortedDrawable>();

        public static void add_to_draw_list(ISortedDrawable drawable)
        {
            drawList.Add(drawable);
        }

        /// <summary>
        /// Draws the list back to front (lower DrawOrder is in front, so it is drawn last) in the
        /// given pass, then empties it for the next frame.
        /// </summary>
        public static void draw_draw_list(RenderStyleEnum renderStyle)
        {
            drawList.Sort((a, b) => b.DrawOrder.CompareTo(a.DrawOrder));
            foreach (var drawable in drawList)
                drawable.draw(renderStyle);
            drawList.Clear();
        }
    }
}
