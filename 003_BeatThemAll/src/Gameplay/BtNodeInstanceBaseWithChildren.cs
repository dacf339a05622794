using CommonLib;
using CommonLib.DTO;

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

		protected int ChildCount { get; }

		/// <summary>
		/// Sealed, so node types built on this base cannot supply their own reset.
		/// </summary>
		public sealed override void reset(BtNodeData data)
		{
		}

		protected BtNodeInstanceBaseWithChildren()
		{
		}
	}
}
