using System;
using CommonLib;

namespace BeatThemAll
{
    public abstract partial class GuiComponentInstanceBaseWithChildren<TData>
    {
        /// <summary>
        /// Keeps one instance of the node per index (spawned when the count changes) and updates
        /// or touches each with its index set in the GUI context (setIndex), which is restored
        /// afterwards.
        /// </summary>
        protected void spread_on_children(ref GuiNodeInstance[] children, AssetRef_s<GuiNodeData> nodeRef, int count, UpdateOrTouchDelegate updateOrTouch, Func<int, int> setIndex)
        {
            if (nodeRef.IsNull)
                return;
            if (children == null || children.Length != count)
            {
                children = new GuiNodeInstance[count];
                for (var i = 0; i < count; i++)
                    children[i] = nodeRef.spawn(storageManager, context, parent, manager);
            }
            var previous = setIndex(0);
            for (var i = 0; i < count; i++)
            {
                setIndex(i);
                if (children[i] != null)
                    updateOrTouch(children[i]._data, ref children[i]);
            }
            setIndex(previous);
        }
    }
}
