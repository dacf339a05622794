/*
 * Places a GUI component along a centred bar for one challenge star. The bar is maxBarSize wide
 * per objective, and the x position follows the challenge progress of the star's first objective.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(36, "X offset with star id", true)]
    public sealed partial class GuiXOffsetWithStarIdData : GuiComponentData
    {
        [Tag(1, null, true)]
        public int starId;

        [Tag(2, null, true)]
        public int maxBarSize;
    }

    [Tag(36, null, true)]
    public sealed class GuiXOffsetWithStarIdInstance : GuiComponentInstanceBase<GuiXOffsetWithStarIdData>
    {
        protected sealed override void internal_update(GuiXOffsetWithStarIdData data)
        {
            StarInfoOpt starInfo = spaceManager.struggleProgressionManager.getStarInfo(data.starId);
            float xOffset;
            if (starInfo.isSome)
            {
                int width = starInfo.get.objectiveProgressList.count * data.maxBarSize;
                // Progress p maps -1 to the left end and 1 to the right. Example: 2 objectives at
                // maxBarSize 50 give width 100, so p = 0 yields -50 + 50 = 0 and p = 1 yields 50.
                xOffset = (-0.5f * width) + width * ((manager.getChallengeProgress(starInfo.get.objectiveProgressList.getObjectiveProgress(0).objectiveData.challengeId) + 1f) / 2f);
                // Also resets y to 0. When no star is found, the position is left unchanged.
                quad.position = new CommonLib.Vec2(xOffset, 0);
            }
        }
    }
}
