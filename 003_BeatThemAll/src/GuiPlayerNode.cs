/*
 * Draws count child nodes in a vertical stack centred on the drawing position, spaceWidth apart.
 * This happens only when the space manager is a GameSession or a FightingGame. The update/touch
 * override is empty, so instanceArray must already hold at least count entries before drawing.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(23, "Gui Player Nodes", true)]
    public sealed class GuiPlayerNodeData : GuiComponentData
    {
        [Tag(1, null, true)]
        public CommonLib.AssetRef_s<GuiNodeData> guiNodeRef;

        [Tag(2, null, true)]
        public float spaceWidth;

        [Tag(3, null, true)]
        public int count;
    }

    [Tag(23, null, true)]
    public sealed class GuiPlayerNodeInstance : GuiComponentInstanceBaseWithChildren<GuiPlayerNodeData>
    {
        [Tag(1, null, true)]
        public GuiNodeInstance[] instanceArray;

        protected sealed override void intern_update_or_touch(GuiPlayerNodeData data, UpdateOrTouchDelegate updateOrTouch)
        {
        }

        protected sealed override void internal_draw(GuiPlayerNodeData data, GuiNodeInstance.DrawingContext_s drawingContext_S)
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
            // Any other space manager draws nothing.
            if (spaceManager is GameSession)
            {
                for (int i = 0; i < data.count; i++)
                {
                    float iFloat = i;
                    // Offset is spaceWidth × (i - (count - 1) / 2): count 3 with spaceWidth 10
                    // gives -10, 0 and 10, centring the stack.
                    drawingContext_S.addPos(new Vec2(0, data.spaceWidth * (iFloat - (((float)data.count - 1f) / 2f))));
                    instanceArray[i].draw(drawingContext_S, false);
                    // Undoes the shift so each child is placed from the same origin.
                    drawingContext_S.addPos(new Vec2(0, -data.spaceWidth * (iFloat - (((float)data.count - 1f) / 2f))));
                }
            }
            else if (spaceManager is FightingGame)
            {
                // Same centred layout as the GameSession branch.
                for (int i = 0; i < data.count; i++)
                {
                    float iFloat = i;
                    drawingContext_S.addPos(new Vec2(0, data.spaceWidth * (iFloat - (((float)data.count - 1f) / 2f))));
                    instanceArray[i].draw(drawingContext_S, false);
                    drawingContext_S.addPos(new Vec2(0, -data.spaceWidth * (iFloat - (((float)data.count - 1f) / 2f))));
                }
            }
        }
    }
}
