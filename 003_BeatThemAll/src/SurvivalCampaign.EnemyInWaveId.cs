/*
 * Key pairing an enemy category name with a group id; two keys are equal only when both match, so
 * the same group id under different categories stays distinct.
 */
using CommonLib;

namespace BeatThemAll
{
    namespace Gameplay
    {
        partial class SurvivalCampaign
        {
            private struct EnemyInWaveId_s : System.IEquatable<EnemyInWaveId_s>
            {
                public string categoryName;
                public int groupId;

                public EnemyInWaveId_s(string categoryName, int groupId)
                {
                    this.categoryName = categoryName;
                    this.groupId = groupId;
                }

                public bool Equals(EnemyInWaveId_s other)
                {
                    return (categoryName == other.categoryName) && (groupId == other.groupId);
                }
            }
        }
    }
}
