/*
 * Spawns one child node from a node asset reference and draws it. Each update or touch reassigns
 * instance from guiNodeRef.spawn with the storage manager, context, parent and manager, or sets it
 * to null when the reference is null. Draw skips a null instance.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(22, "Gui Node Spawner", true)]
    public sealed class GuiNodeSpawnerData : GuiComponentData
    {
        [Tag(1, null, true)]
        public CommonLib.AssetRef_s<GuiNodeData> guiNodeRef;
    }

    [Tag(22, null, true)]
    public sealed class GuiNodeSpawnerInstance : GuiComponentInstanceBaseWithChildren<GuiNodeSpawnerData>
    {
        [Tag(1, null, true)]
        public GuiNodeInstance instance;

        protected sealed override void intern_update_or_touch(GuiNodeSpawnerData data, UpdateOrTouchDelegate updateOrTouch)
        {
            instance = (data.guiNodeRef != null) ? data.guiNodeRef.spawn(storageManager, context, parent, manager) : null;
        }

        protected sealed override void internal_draw(GuiNodeSpawnerData data, GuiNodeInstance.DrawingContext_s drawingContext_S)
        {
            if (instance != null)
            {
                instance.draw(drawingContext_S, false);
            }
        }
    }
}
