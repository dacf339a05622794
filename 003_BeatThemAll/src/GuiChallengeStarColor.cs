/*
 * Tints a GUI component by the state of one challenge star. Each update looks up starId in the
 * struggle progression manager. When a star is found, the tint is winnableColor while the star is
 * available and failedColor otherwise.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(37, "Challenge star color", true)]
    public sealed class GuiChallengeStarColorData : GuiComponentData
    {
        [Tag(1, null, true)]
        public int starId;

        [Tag(2, null, true)]
        public CommonLib.Color_s winnableColor;

        [Tag(3, null, true)]
        public CommonLib.Color_s failedColor;
    }

    [Tag(37, null, true)]
    public sealed class GuiChallengeStarColorInstance : GuiComponentInstanceBase<GuiChallengeStarColorData>
    {
        protected sealed override void internal_update(GuiChallengeStarColorData data)
        {
            StarInfoOpt starInfo = spaceManager.struggleProgressionManager.getStarInfo(data.starId);
            // When no star matches, the tint is left as it was.
            if (starInfo.isSome)
            {
                tint = starInfo.get.isStarAvailable ? data.winnableColor : data.failedColor;
            }
        }
    }
}
