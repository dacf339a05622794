/*
 * Holds a list of integer ids; the campaign keeps one per category name in
 * spawnedEnemiesByCategory.
 */
using CommonLib;

namespace BeatThemAll
{
    namespace Gameplay
    {
        public sealed class SurvivalEnemyIdList
        {
            [Tag(1)] public System.Collections.Generic.List<int> idList = new();
        }
    }
}
