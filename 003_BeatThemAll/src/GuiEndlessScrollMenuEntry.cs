/*
 * Draws a menu screen's entries as a wrap-around vertical list that eases between scroll
 * positions. On update, with a MenuScreen space manager, update_scroll moves scrollValue toward
 * the screen's scroll value along a curve, and spread_on_children keeps one child node per entry.
 * On draw, the children are drawn over three copies of the entry count, each offset by a position
 * wrapped modulo that count. Predraw and draw set the scissor rectangle from scissorRect, and
 * postdraw resets it to the whole viewport.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(26, "endless scroll for menu entry", true)]
    public sealed class GuiEndlessScrollMenuEntryData : GuiComponentData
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

        /// <summary>
        /// Extra slots on each side of the list. A negative value takes the other totalSpaces
        /// branch in internal_draw.
        /// </summary>
        [Tag(4, null, true)]
        public int halfAdditionalElementCount;

        /// <summary>
        /// Truncated to int for the device scissor rectangle. Its y also scales scissorDecal in
        /// internal_draw.
        /// </summary>
        public CommonLib.Rect_s scissorRect;
    }

    [Tag(26, null, true)]
    public sealed class GuiEndlessScrollMenuEntryInstance : GuiComponentInstanceBaseWithChildren<GuiEndlessScrollMenuEntryData>
    {
        /// <summary>
        /// One child per menu entry, filled by spread_on_children and indexed by entry in
        /// internal_draw.
        /// </summary>
        public GuiNodeInstance[] instanceArray;

        /// <summary>
        /// Eased scroll position that internal_draw turns into each child's vertical offset.
        /// </summary>
        private float scrollValue;
        private float previousScrollValue;
        private float currentScrollValue;
        private float animAccumulator;
        /// <summary>
        /// Copy of the screen's doneScrollSlider, taken every update and used to scale the draw
        /// shift.
        /// </summary>
        private float scrolling;
        /// <summary>
        /// Entry id the last finished ease ended on. update_scroll does work only while the
        /// screen's current id differs from it.
        /// </summary>
        private int previousScrollMenuEntry;

        /// <summary>
        /// On each frame with a pending entry change, it accumulates time and resolves the curve.
        /// Once t reaches 1, it stores the new id and resets the accumulator, so later frames with
        /// the same selection leave scrollValue alone.
        /// </summary>
        private void update_scroll(GuiEndlessScrollMenuEntryData data, MetaGame.MenuScreen context)
        {
            // Read on every call, even when no ease is pending.
            scrolling = (float)context.doneScrollSlider;
            if (context.currentScrollMenuEntryId != previousScrollMenuEntry)
            {
                if (manager.play_animations == true && data.scrollCurveType != CurveKeyTypeEnum.NONE && data.scrollSpeed > 0.0f)
                {
                    animAccumulator += engineTime.deltaTime;
                    // Example: scrollSpeed 0.2 and deltaTime 0.05 give t of 0.25, 0.5, 0.75 and
                    // 1.0 over four frames; the id is stored on the fourth.
                    float t = animAccumulator / data.scrollSpeed;
                    // The start point comes from MenuScreen's static previousScrollValue and is
                    // re-read every frame.
                    previousScrollValue = MenuScreen.previousScrollValue;
                    currentScrollValue = context.getScrollValue();

                    // Eases between the screen's previous and current scroll, with t equal to
                    // animAccumulator over scrollSpeed. The new entry is taken once the ease is
                    // over.
                    scrollValue = MathExt.lerp(previousScrollValue, currentScrollValue, manager.curveKeyResolver.resolveF(t, data.scrollCurveType));
                    if (t >= 1f) { previousScrollMenuEntry = context.currentScrollMenuEntryId; animAccumulator = 0.0f; }
                }
                else
                {
                    // Jump case: snaps to the target and stores the id at once, so no ease state
                    // carries over.
                    scrollValue = context.getScrollValue();
                    previousScrollValue = scrollValue;
                    previousScrollMenuEntry = context.currentScrollMenuEntryId;
                    animAccumulator = 0.0f;
                }
            }
        }

        /// <summary>
        /// Ease step driven by menuStack.currentScreen rather than a passed-in screen. It reads
        /// animAccumulator but does not advance it.
        /// </summary>
        private void scroll(int _previousScrollMenuEntry)
        {
            GuiEndlessScrollMenuEntryData data = (GuiEndlessScrollMenuEntryData)component;

            if (manager.play_animations && _previousScrollMenuEntry != menuStack.currentScreen.currentScrollMenuEntryId)
            {
                // A scrollSpeed of 0 makes t infinite, or NaN when the accumulator is also 0.
                float t = (animAccumulator / data.scrollSpeed) / 1.0f;

                if (math.abs(_previousScrollMenuEntry - menuStack.currentScreen.currentScrollMenuEntryId) == 1)
                {
                    previousScrollValue = MenuScreen.previousScrollValue;
                    currentScrollValue = menuStack.currentScreen.scrollValue;
                }
                else
                {
                    previousScrollValue = MenuScreen.previousScrollValue;
                    currentScrollValue = menuStack.currentScreen.scrollValue;
                }
                scrollValue = MathExt.lerp(previousScrollValue, currentScrollValue, manager.curveKeyResolver.resolveF(t, data.scrollCurveType));
            }
            else
            {
                // With animations off or no entry change, both values snap to the current screen's
                // scroll value.
                previousScrollValue = menuStack.currentScreen.scrollValue;
                scrollValue = menuStack.currentScreen.scrollValue;
            }
        }

        /// <summary>
        /// Does nothing unless the space manager is a MenuScreen.
        /// </summary>
        protected sealed override void intern_update_or_touch(GuiEndlessScrollMenuEntryData data, UpdateOrTouchDelegate updateOrTouch)
        {
            if (spaceManager is MenuScreen)
            {
                MenuScreen context = (MenuScreen)spaceManager;
                update_scroll(data, context);
                // The lambda sets gui_context.menuEntryId to the child index and returns the prior
                // id, so each child is visited under its own entry id.
                spread_on_children(ref instanceArray, data.guiNodeRef, context.guiMenuEntriesInstances.Length, updateOrTouch, i => { var previous = gui_context.menuEntryId; gui_context.menuEntryId = i; return previous; });
            }
        }

        protected sealed override void internal_draw(GuiEndlessScrollMenuEntryData data, GuiNodeInstance.DrawingContext_s drawingContext_S)
        {
            drawingContext_S.graphicsDevice.ScissorRectangle = new Rectangle((int)data.scissorRect.x, (int)data.scissorRect.y, (int)data.scissorRect.width, (int)data.scissorRect.height);

            // Returns early on a missing or invalid reference or an unloaded asset, after the
            // scissor rectangle has already been set above.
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

                // Example: scissorRect.y 100 and scrolling 0.5 give 100 × 0.045 × 0.5 = 2.25 extra
                // units of shift for each child.
                float scissorDecal = data.scissorRect.y * 0.045f * scrolling;
                float totalSpaces;
                // Example with 5 entries: halfAdditionalElementCount 2 gives 5 + 4 = 9 slots,
                // while -2 gives 15 - 4 = 11.
                if (data.halfAdditionalElementCount >= 0)
                {
                    totalSpaces = context.guiMenuEntriesInstances.Length + data.halfAdditionalElementCount * 2;
                }
                else
                {
                    totalSpaces = context.guiMenuEntriesInstances.Length * 3 + data.halfAdditionalElementCount * 2;
                }
                // Centre of the slots, pulled back by 0.1: 9 slots give (9 - 1) / 2 - 0.1 = 3.9.
                float decal = ((totalSpaces - 1f) / 2f) - 0.1f;
                float halfAdditionalElementCount = data.halfAdditionalElementCount;

                int count = context.guiMenuEntriesInstances.Length * 3;
                // Runs count times, from count - 1 + half down to half, walking three copies of
                // the entry list.
                for (int i = count - 1 + data.halfAdditionalElementCount; i >= data.halfAdditionalElementCount; i--)
                {
                    int inc = context.guiMenuEntriesInstances.Length * 2;
                    float divisor = context.guiMenuEntriesInstances.Length;
                    int menuEntriesCount = context.guiMenuEntriesInstances.Length;

                    //Fixes element position on additonal element count < 0
                    context.absoluteScrollValue = ((scrollValue + inc + halfAdditionalElementCount) >= count - 1.0f) ? ((scrollValue + inc + halfAdditionalElementCount) % (count - 1.0f)) : scrollValue + inc + halfAdditionalElementCount;
                    // Continuing: (1 + 10) % 5 = 1.
                    context.relativeScrollValue = ((context.absoluteScrollValue + inc) % divisor);
                    // Continuing: (1 + 4) % 5 truncates to 0, so currentMenuEntryId is 4 - 0 = 4.
                    context.currentMenuEntryId = (menuEntriesCount - 1) - (int)((context.relativeScrollValue + (divisor - 1.0f)) % divisor);
                    // Continuing: 4 - (int)(1 % 5) = 3 picks instanceArray[3].
                    GuiNodeInstance child = instanceArray[(menuEntriesCount - 1) - (int)((context.relativeScrollValue) % divisor)];

                    float iFloat = i;
                    // Offset is (decal + half) - (i % entries) - relative scroll. Continuing with
                    // 9 slots, i = 16 gives 3.9 + 2 - 1 - 1 = 3.9.
                    drawingContext_S.addPos(new Vec2(0, ((decal + halfAdditionalElementCount) - (iFloat % menuEntriesCount)) - (context.relativeScrollValue % divisor)));
                    drawingContext_S.addPos(new Vec2(0, scissorDecal));
                    child.draw(drawingContext_S, false);
                    // Both shifts are undone in reverse so the drawing context returns to its
                    // origin before the next child.
                    drawingContext_S.addPos(new Vec2(0, -scissorDecal));
                    drawingContext_S.addPos(new Vec2(0, -((decal + halfAdditionalElementCount) - (iFloat % menuEntriesCount)) + (context.relativeScrollValue % divisor)));
                }
            }
        }


        /// <summary>
        /// Sets the clip before children draw, so only the span between predraw and postdraw is
        /// clipped.
        /// </summary>
        protected sealed override void internal_predraw(GuiEndlessScrollMenuEntryData data, GuiNodeInstance.DrawingContext_s drawingContext_S)
        {
            drawingContext_S.graphicsDevice.ScissorRectangle = new Rectangle((int)data.scissorRect.x, (int)data.scissorRect.y, (int)data.scissorRect.width, (int)data.scissorRect.height);
        }

        /// <summary>
        /// Restores the full viewport, not any rectangle that was in place before predraw.
        /// </summary>
        protected sealed override void internal_postdraw(GuiEndlessScrollMenuEntryData data, GuiNodeInstance.DrawingContext_s drawingContext_S)
        {
            drawingContext_S.graphicsDevice.ScissorRectangle = new Rectangle(0, 0, drawingContext_S.graphicsDevice.Viewport.Width, drawingContext_S.graphicsDevice.Viewport.Height);
        }
    }
}
