/*
 * Draws one child node per menu entry in a vertical column that scrolls with the selection. On
 * update with a MenuScreen space manager, update_scroll eases scrollValue and spread_on_children
 * keeps one child per entry. When only the node context is a MenuScreen, the scroll is updated but
 * no children are spread. On draw, child i sits at scrollValue - i, for either a MenuScreen's
 * entries or a TabMenuScreen's offscreen entries.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(20, "one scrollable child by menu entry", true)]
    public sealed partial class GuiOneScrollableChildByMenuEntryData : GuiComponentData
    {
        /// <summary>
        /// Node asset spawned once per menu entry as a child.
        /// </summary>
        [Tag(1, null, true)]
        public CommonLib.AssetRef_s<GuiNodeData> guiNodeRef;

        /// <summary>
        /// Ease duration: t is the accumulated deltaTime divided by this value. Zero or less makes
        /// update_scroll jump instead of easing.
        /// </summary>
        [Tag(2, null, true)]
        public float scrollSpeed;

        [Tag(3, null, true)]
        public CurveKeyTypeEnum scrollCurveType;
    }

    [Tag(20, null, true)]
    public sealed class GuiOneScrollableChildByMenuEntryInstance : GuiComponentInstanceBaseWithChildren<GuiOneScrollableChildByMenuEntryData>
    {
        /// <summary>
        /// Indexed by entry in internal_draw, so it must hold at least as many children as the
        /// screen lists entries.
        /// </summary>
        [Tag(1, null, true)]
        public GuiNodeInstance[] instanceArray;
        
        /// <summary>
        /// Vertical scroll that internal_draw subtracts each child's index from.
        /// </summary>
        private float scrollValue;
        private float previousScrollValue;
        private float animAccumulator;
        /// <summary>
        /// Entry id the last finished ease ended on.
        /// </summary>
        private int previousScrollMenuSelectedEntry;

        /// <summary>
        /// Acts only while the selected entry differs from the stored one. The entry is stored once
        /// the ease is over, which turns later frames with the same selection into no-ops.
        /// </summary>
        private void update_scroll(GuiOneScrollableChildByMenuEntryData data, MetaGame.MenuScreen context)
        {
            if (context.currentScrollMenuEntryId != previousScrollMenuSelectedEntry)
            {
                if (manager.play_animations == true && data.scrollCurveType != CurveKeyTypeEnum.NONE && data.scrollSpeed > 0.0f)
                {
                    animAccumulator += engineTime.deltaTime;
                    float t = animAccumulator / data.scrollSpeed;
                    // The start point is re-read from the screen every frame, so the ease runs
                    // from the screen's live value.
                    previousScrollValue = context.getScrollValue();
                    float diff;
                    diff = context.currentScrollMenuEntryId - previousScrollMenuSelectedEntry;
                    // Example: moving from entry 2 to 3 with doneScrollSlider 0.25 gives diff 1 ×
                    // 0.75 = 0.75.
                    diff *= 1.0f - (float)context.doneScrollSlider;

                    // Continuing: with a getMaxScrollValue of 4, the target is the start plus 3,
                    // reached as the resolved curve of t goes to 1.
                    scrollValue = MathExt.lerp(previousScrollValue, previousScrollValue + (diff * context.getMaxScrollValue()), manager.curveKeyResolver.resolveF(t, data.scrollCurveType));
                    if (t >= 1f)
                    {
                    previousScrollMenuSelectedEntry = context.currentScrollMenuEntryId;
                    // Clears the screen's shared slider once the ease ends, so the next move's
                    // diff is not reduced by it.
                    context.doneScrollSlider = 0.0;
                    animAccumulator = 0.0f;
                    }
                }
                else
                {
                    // Jump case: snaps to the screen's value, stores the id and clears the slider
                    // at once.
                    scrollValue = context.getScrollValue();
                    previousScrollValue = scrollValue;
                    previousScrollMenuSelectedEntry = context.currentScrollMenuEntryId;
                    animAccumulator = 0.0f;
                    context.doneScrollSlider = 0.0;
                }
            }
        }

        /// <summary>
        /// Ease step driven by menuStack.currentScreen and MenuScreen's static previousScrollValue.
        /// It eases only for a move of exactly one entry with animations on; otherwise it snaps to
        /// the current screen's scroll value.
        /// </summary>
        private void scroll(int _previousScrollMenuSelectedEntry, int _scrollMenuSelectedEntry)
        {
            if (manager.play_animations && math.abs(_previousScrollMenuSelectedEntry - _scrollMenuSelectedEntry) == 1)
            {
                // Reads animAccumulator without advancing it.
                float t = (animAccumulator / ((GuiOneScrollableChildByMenuEntryData)component).scrollSpeed);
                if (_previousScrollMenuSelectedEntry != _scrollMenuSelectedEntry)
                {
                    // diff is ±1 here, so the target lies one full getMaxScrollValue away from the
                    // start.
                    float diff = (float)(_scrollMenuSelectedEntry - _previousScrollMenuSelectedEntry);
                    if (menuStack.currentScreen != null)
                    {
                        scrollValue = MathExt.lerp(MenuScreen.previousScrollValue, MenuScreen.previousScrollValue + (diff * menuStack.currentScreen.getMaxScrollValue()), manager.curveKeyResolver.resolveF(t, ((GuiOneScrollableChildByMenuEntryData)component).scrollCurveType));
                    }
                }
            }
            else
            {
                previousScrollValue = menuStack.currentScreen.scrollValue;
                scrollValue = menuStack.currentScreen.scrollValue;
            }
        }

        protected sealed override void intern_update_or_touch(GuiOneScrollableChildByMenuEntryData data, UpdateOrTouchDelegate updateOrTouch)
        {
            if (spaceManager is MenuScreen)
            {
                MenuScreen context = (MenuScreen)spaceManager;
                update_scroll(data, context);
                // The lambda sets gui_context.menuEntryId to each child index and returns the
                // prior id.
                spread_on_children(ref instanceArray, data.guiNodeRef, context.guiMenuEntriesInstances.Length, updateOrTouch, i => { var previous = gui_context.menuEntryId; gui_context.menuEntryId = i; return previous; });
            }
            else if (context is MenuScreen)
            {
                // No children are spread on this path; only the scroll is updated.
                MenuScreen menuScreen = (MenuScreen)context;
                update_scroll(data, menuScreen);
            }
        }

        protected sealed override void internal_draw(GuiOneScrollableChildByMenuEntryData data, GuiNodeInstance.DrawingContext_s drawingContext_S)
        {
            // Draws nothing on a missing or invalid reference or an unloaded asset.
            if (data.guiNodeRef == null || !data.guiNodeRef.isValid)
            {
                return;
            }
            GuiNodeData guiNoteData = data.guiNodeRef.getAsset(manager.storageManager);
            if (guiNoteData == null)
            {
                return;
            }
            if (spaceManager is MenuScreen)
            {
                MenuScreen context = (MenuScreen)spaceManager;
                for (int i = 0; i < context.guiMenuEntriesInstances.Length; i++)
                {
                    GuiNodeInstance child = instanceArray[i];
                    float iFloat = i;
                    // Example: scrollValue 1.5 puts child 0 at +1.5, child 1 at +0.5 and child 2
                    // at -0.5.
                    drawingContext_S.addPos(new Vec2(0, scrollValue - iFloat));
                    child.draw(drawingContext_S, false);
                    // Undoes the shift so each child is placed from the same origin.
                    drawingContext_S.addPos(new Vec2(0, -(scrollValue - iFloat)));
                }
            }
            else if (spaceManager is TabMenuScreen)
            {
                // Uses the count of the TabMenuScreen's offscreen entries, so instanceArray must
                // hold at least that many children.
                TabMenuScreen context = (TabMenuScreen)spaceManager;
                for (int i = 0; i < context.offscreenMenuEntriesInstances.Length; i++)
                {
                    GuiNodeInstance child = instanceArray[i];
                    float iFloat = i;
                    drawingContext_S.addPos(new Vec2(0, scrollValue - iFloat));
                    child.draw(drawingContext_S, false);
                    drawingContext_S.addPos(new Vec2(0, -(scrollValue - iFloat)));
                }
            }
        }
    }
}
