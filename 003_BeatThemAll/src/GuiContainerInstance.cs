/*
 * Defines the container node, whose data holds a size and an array of child data. new_instance
 * builds a matching tree of child instances, each pointing back to the container as its parent. On
 * touch_update and update, the instance clears its cached local-to-parent transform, rescans and
 * walks its children with the child data at the same index, then refills the child map. Drawing
 * recurses into each child in order.
 */
using CommonLib;

namespace BeatThemAll
{
    [Tag(6, "Container")]
    public sealed class GuiContainerData : GuiNodeData
    {
        [Tag(1)][Drag(1, 0, 1920, 1)] public Vec2   localSize;
        [Tag(2)] public GuiNodeData[]            childArray;

        /// <summary>
        /// The children are built first, so the container's transient_init sees them.
        /// </summary>
        public override GuiNodeInstance new_instance()
        {
            var inst = new GuiContainerInstance();
            // A null childArray in the data gives an instance with no children. Each child is
            // built recursively and pointed at this container before init_instance runs.
            inst.childArray = new GuiNodeInstance[childArray != null ? childArray.Length : 0];
            for (var i = 0; i < inst.childArray.Length; i++)
            {
                inst.childArray[i] = childArray[i].new_instance();
                inst.childArray[i]._parent = inst;
            }
            return init_instance(inst);
        }
    }

    [Tag(1)]
    public sealed class GuiContainerInstance : GuiNodeInstance
    {
        #region Data Members
        /// <summary>
        /// Index i pairs with childArray[i] in GuiContainerData, and touch_update and update both
        /// rely on that pairing.
        /// </summary>
        [Tag(1)] public GuiNodeInstance[]        childArray; // strong reference
        
        public sealed override Vec2 LocalSize
        {
            [M(O.NoInlining)]get
            {
                var node = (GuiContainerData)_data;
                return node.localSize;
            }
        }
        #endregion
        #region Prefab and draw functions
        [M(O.NoInlining)] public sealed override void transient_init(GuiNodeData data, GuiNodeInstance parent)
        {
            fillChildMap();
        }

        [M(O.NoInlining)] public sealed override void touch_update(GuiNodeData data, GuiNodeInstance parent)
        {
            var inst = this;
            var node = (GuiContainerData)data;
            // A length mismatch marks the data as changed. touch_update still walks the children
            // that both arrays hold, but update returns before touching any child.
            if(inst.childArray.Length != node.childArray.Length) _data.VariableChanged();
            // Clearing cachedLocalToParent on each pass means no transform cached on an earlier
            // pass is reused.
            cachedLocalToParent = null;
            scanChildArray();
            for (var i = 0; i < childArray.Length && i < node.childArray.Length; i++)
            {
                var child = inst.childArray[i];
                var childAsset = node.childArray[i];
                child.touch_update(childAsset, inst);
            }
            fillChildMap();
        }
        
        [M(O.NoInlining)] public sealed override void update(GuiNodeData data, GuiNodeInstance parent)
        {
            var inst = this;
            var node = (GuiContainerData)data;
            // Unlike touch_update, a length mismatch stops here: no child is updated and the child
            // map is not refilled.
            if(inst.childArray.Length != node.childArray.Length) { _data.VariableChanged(); return; }
            cachedLocalToParent = null;
            scanChildArray();
            for (var i = 0; i < childArray.Length; i++)
            {
                var child = inst.childArray[i];
                var childAsset = node.childArray[i];
                var old = child;
                child.update(childAsset, inst);
                if (child != old) { _data.VariableChanged(); child.update(childAsset, inst); return; }
            }
            fillChildMap();
        }


        [M(O.NoInlining)] protected sealed override void internal_draw(GuiNodeInstance.DrawingContext_s context)
        {
            // Children draw in array order, each through its own recursive_draw.
            foreach(var child in childArray) child.recursive_draw(context);
        }
        #endregion
    }
}
