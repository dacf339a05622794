using CommonLib;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// Base for behaviour-tree node instances that hold child nodes; TData must be a BtNodeData and
	/// TInstance a BtNodeInstance.
	/// </summary>
	public abstract class BtNodeInstanceBaseWithChildren<TData, TInstance>
		: BtNodeInstanceBase<TData, TInstance>
		, IBtNodeInstanceChildren
		where TData : BtNodeData
		where TInstance : BtNodeInstance
	{
		BtNodeInstance[] children = null;

		[Tag(1)] 
		public BtNodeInstance[] ChildArray { set { children = value; } }

		protected int ChildCount => children == null ? 0 : children.Length;

		/// <summary>
		/// Sealed, so node types built on this base cannot supply their own reset.
		/// </summary>
		public sealed override void reset(BtNodeData data)
		{
			// Children are created when missing and reset first, then this node's own counters.
			using (PoolList<BtNode_s>.Borrow(out var list))
			{
				((IBtNodeDataChildren)data).collect_children(list, this);
				for (var i = 0; i < list.Count; i++)
				{
					list[i].data.reset_root(ref children[i]);
				}
			}

			base.reset(data);
		}

		/// <summary>
		/// Sizes the child instances to the data's children; a new slot stays null until reset
		/// creates its instance.
		/// </summary>
		public void collect_children(BtNodeData[] childArray, System.Collections.Generic.List<BtNode_s> list)
		{
			if (childArray == null)
			{
				return;
			}

			if (children == null || children.Length != childArray.Length)
			{
				System.Array.Resize(ref children, childArray.Length);
			}

			for (var i = 0; i < childArray.Length; i++)
			{
				list.Add(new BtNode_s(childArray[i], children[i]));
			}
		}

		protected BtNodeInstanceBaseWithChildren()
		{
		}
	}
}
