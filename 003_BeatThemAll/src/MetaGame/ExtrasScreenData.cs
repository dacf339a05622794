/*
 * Holds the extras gallery's data: each ArtworkCollection keeps its artworks and a current index,
 * latestArtworkId, that its step methods move and wrap. SwitchableInfo records describe a value a
 * screen cycles through, and SwitchablesInfo gathers them. OffscreenRenderingMgr keeps render
 * targets in a static map by id and disposes one when it is destroyed.
 */
using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The extras gallery: albums of artworks, browsed in order.
    /// </summary>
    public static class ExtrasScreenData
    {
        public enum ArtworkCollectionId { Model, Cosplay, Sketch }

        public sealed class Artwork
        {
            public AssetRef_s<TextureProxy> textureRef;
            public float hiResFactor = 1f;
            public int collectible_id;
            public bool enabled = true;
            public List<int> offscreenRenderingTargetArray = new List<int>();

            public bool button_enabled() => enabled;
        }

        public sealed class ArtworkCollection
        {
            public ArtworkCollectionId id;
            public List<Artwork> artworkArray = new List<Artwork>();
            public int latestArtworkId;
            public List<int> reachableArtworksList = new List<int>();
            /// <summary>
            /// Artworks unlocked so far; the most recent threshold is reached when all are.
            /// </summary>
            public int unlockedCount;

            /// <summary>
            /// An empty collection counts as reached, since 0 &gt;= 0.
            /// </summary>
            public bool did_reached_most_recent_threshold() => unlockedCount >= artworkArray.Count;

            /// <summary>
            /// Steps back by step, wrapping to the last artwork.
            /// </summary>
            public void decrease_artwork_id(int step, out int artworkId)
            {
                // Adding Count before the second % is needed because C# % keeps the dividend's
                // sign: with 5 artworks, latest 1 and step 3, (1-3)%5 is -2, +5 gives 3, %5 gives
                // 3. With no artworks, % by zero throws DivideByZeroException.
                latestArtworkId = ((latestArtworkId - step) % artworkArray.Count + artworkArray.Count) % artworkArray.Count;
                artworkId = latestArtworkId;
            }

            /// <summary>
            /// Steps on by step, wrapping to the first artwork.
            /// </summary>
            public void increase_artwork_id(int step, out int artworkId)
            {
                // With 5 artworks, latest 3 and step 4, this gives 7%5 = 2. It needs at least one
                // artwork, like the decrease.
                latestArtworkId = (latestArtworkId + step) % artworkArray.Count;
                artworkId = latestArtworkId;
            }
        }
    }

    public enum ScreenId { NONE, TITLE, EXTRAS }

    public enum ScreenSwitchables { NONE, SKETCHES }

    /// <summary>
    /// A value the screen switches through (the artwork shown ...).
    /// </summary>
    public sealed class SwitchableInfo
    {
        public int switchId;
        public int switchValue;
        public int switchCount;
        public bool switchCanLoop;
        public bool forceTransition;

        public SwitchableInfo(int switchId, int switchValue, int switchCount, bool switchCanLoop)
        {
            this.switchId = switchId;
            this.switchValue = switchValue;
            this.switchCount = switchCount;
            this.switchCanLoop = switchCanLoop;
        }
    }

    public sealed class SwitchablesInfo
    {
        public sealed class InfoList : List<SwitchableInfo>
        {
            /// <summary>
            /// The flag is written on the passed info itself, and Add(info) is the inherited List
            /// overload that appends it.
            /// </summary>
            public void Add(SwitchableInfo info, bool forceTransition)
            {
                info.forceTransition = forceTransition;
                Add(info);
            }
        }

        public InfoList switchablesInfo = new InfoList();
    }

    public static class Graphics
    {
        /// <summary>
        /// Offscreen render targets by id.
        /// </summary>
        public static class OffscreenRenderingMgr
        {
            public static Dictionary<int, Microsoft.Xna.Framework.Graphics.RenderTarget2D> targetById = new Dictionary<int, Microsoft.Xna.Framework.Graphics.RenderTarget2D>();
            public static int destroyedCount;

            public static void destroy(int id)
            {
                // An unknown id removes nothing, and a null target stored under an id is skipped.
                if (targetById.Remove(id, out var target))
                    target?.Dispose();
                // The count rises on every call, including calls with an unknown id.
                destroyedCount++;
            }
        }
    }
}
