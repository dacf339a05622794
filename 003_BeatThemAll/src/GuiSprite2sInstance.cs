/*
 * 2-slice sprite node. The data adds three floats (noStretchExtra, slicePos, baseStretch) to
 * sprite data, and the instance keeps sprite behaviour but draws through
 * App.Instance.spriteUiObj.DrawSlice.
 */
using CommonLib;
using BeatThemAll.UI;

namespace BeatThemAll
{
    [Tag(10, "Sprite (2-slice)")]
    public sealed partial class GuiSprite2sData : GuiSpriteData
    {
        [Tag(1)] public float noStretchExtra;
        [Tag(2)] public float slicePos;
        [Tag(3)] public float baseStretch;

        public override GuiNodeInstance new_instance() => init_instance(new GuiSprite2sInstance());
    }

    [Tag(11)]
    public sealed class GuiSprite2sInstance : GuiSpriteInstance
    {
        [M(O.NoInlining)] protected sealed override void internal_draw(GuiNodeInstance.DrawingContext_s context) => App.Instance.spriteUiObj.DrawSlice(context, this);
    }
}
