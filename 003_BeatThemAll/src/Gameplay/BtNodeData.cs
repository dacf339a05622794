/*
 * Base class for behavior tree node settings. It creates or reuses the instance that holds a
 * node's runtime state, and it pushes a permanent update down the tree.
 */
namespace BeatThemAll.Gameplay;

using CommonLib;

[EditableAsset("Behavior Tree", "ai_", "AI")]
[ProtoRoot(false)]
public abstract partial class BtNodeData
{
    [Tag(100)] [Drag(0.01f, 0f, 1000f, 1f)] [Tooltip("Ne pas oublier le tokenMovePercentage de la difficulté.")] public Fix weight;
    [Tag(102)] public string name;

    /// <summary>
    /// An existing instance is kept and only reset. A new one is created only when the caller's
    /// reference is empty.
    /// </summary>
    public void reset_root(ref BtNodeInstance instance)
    {
        if (instance.IsNull())
        {
            instance = this.create_instance();
        }

        instance.reset(this);
    }

    /// <summary>
    /// Walks depth first, updating each parent before its children. The pooled list is returned
    /// when this scope ends, which is why each recursion borrows its own list.
    /// </summary>
    private void permanent_update_node_and_children(BtNodeInstance instance)
    {
        instance.permanent_update(this);

        if (this is not IBtNodeDataChildren with_children)
        {
            return;
        }

        using var pool_guard_children = PoolList<BtNodeInstance.BtNode_s>.Borrow(out var children);
        with_children.collect_children(children, instance);

        foreach (var child in children)
        {
            child.data.permanent_update_node_and_children(child.instance);
        }
    }
}
