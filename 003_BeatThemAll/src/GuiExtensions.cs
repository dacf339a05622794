using System;
using BeatThemAll.MetaGame;
using CommonLib;

namespace BeatThemAll
{
    /// <summary>
    /// What the GUI asks of asset references, sprites, boxes and arrays beyond their own members.
    /// </summary>
    public static class GuiExtensions
    {
        extension(AssetRef_s<GuiNodeData> nodeRef)
        {
            /// <summary>
            /// A new instance of the referenced node under parent; null without a node.
            /// </summary>
            public GuiNodeInstance spawn(object storageManager, object context, GuiNodeInstance parent, IGuiManager manager)
            {
                var data = nodeRef.getAsset(storageManager);
                if (data == null)
                    return null;
                var instance = data.new_instance();
                instance._parent = parent;
                return instance;
            }
        }

        extension<T>(AssetRef_s<T> assetRef) where T : class
        {
            /// <summary>
            /// The asset, loaded through the asset list (the only storage there is).
            /// </summary>
            public T getAsset(object storageManager) => assetRef.value;

            /// <summary>
            /// The asset's path identifies it.
            /// </summary>
            public string id => assetRef.path;
        }

        extension(SpriteData sprite)
        {
            public Vec2 Size => new Vec2(sprite.size.x, sprite.size.y);
        }

        extension(ref BoundingBox2d_s box)
        {
            /// <summary>
            /// Moves the box so that its top left is at the point, keeping its size.
            /// </summary>
            public void setVec2TopLeft(Vec2 topLeft)
            {
                box.max = new Vec2(topLeft.x + box.max.x - box.min.x, topLeft.y + box.max.y - box.min.y);
                box.min = topLeft;
            }
        }

        public static void for_each<T>(this T[] array, Action<T, int> action)
        {
            for (var i = 0; i < array.Length; i++)
                action(array[i], i);
        }
    }
}
