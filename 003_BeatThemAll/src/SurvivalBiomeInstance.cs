/*
 * Per-biome state for a survival run: a queue of background entries whose decor steps later levels
 * in that biome take from the front.
 */
using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll
{
    namespace Gameplay
    {
        public sealed class SurvivalBiomeInstance
        {
            public struct BiomeBackground_s
            {
                [Tag(1)] public int levelId;
                [Tag(2)] public int decorStep;
            }
            [Tag(1)] public List<BiomeBackground_s> nextBackgroundList = new();
        }
    }
}
