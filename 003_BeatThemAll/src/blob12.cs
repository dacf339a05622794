/*
 * Pairs GuiOneChildByMenuEntryData, the tagged settings for laying out one child node per menu
 * entry in a vertical, horizontal or grid arrangement, with GuiOneChildByMenuEntryInstance. The
 * instance shares tag 4, keeps child node instances and three int overrides, and overrides the
 * update-or-touch and draw hooks of its base class.
 */
using BeatThemAll;
using CommonLib;
using System.Runtime.CompilerServices;

namespace BeatThemAll
{
	[Tag(4, "one child by menu entry", true)]
	public sealed class GuiOneChildByMenuEntryData : GuiComponentData
	{
		/// <summary>
		/// The values run vertical 0, horizontal 1, grid 2 and count 3, so count equals the number
		/// of layouts listed before it.
		/// </summary>
		public enum LayoutEnum
		{
			vertical,
			horizontal,
			grid,
			count,
		}
		[Tag(1)]
		public AssetRef_s<GuiNodeData> guiNodeRef;
		[Tag(2)]
		public float extraSpacing;
		[Tag(3)]
		[Tooltip("To filter only the menu entries with this ID, when the list is broken in many blocks.")]
		public int subMenuId;
		[Tag(4)]
		[Tooltip("Warning: This won't change the inputs!")]
		public LayoutEnum layout;
		[Tag(6)]
		[Tooltip("for grid layout only")]
		public IntVec2 gridSize;
		[Tag(7)]
		[Tooltip("0-based local index. Can be used as spacer or to make something look better. Only for grids.")]
		public int[] emptySlotArray;
		/// <summary>
		/// controllerId keeps tag 5 although it is declared last, after tags 6 and 7.
		/// </summary>
		[Tag(5)]
		[Tooltip("Only has effect if the menu is simultaneous navigation mode")]
		public int controllerId;
	}
	[Tag(4)]
	public sealed class GuiOneChildByMenuEntryInstance : GuiComponentInstanceBaseWithChildren<GuiOneChildByMenuEntryData>
	{
		[Tag(1)]
		public GuiNodeInstance[] instanceArray;
		/// <summary>
		/// The three override fields are plain ints that start at zero. They are tagged 2 to 4 next
		/// to instanceArray.
		/// </summary>
		[Tag(2)]
		public int gridWidthOverride;
		[Tag(3)]
		public int gridHeightOverride;
		[Tag(4)]
		public int subMenuOverride;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void intern_update_or_touch(GuiOneChildByMenuEntryData data, UpdateOrTouchDelegate updateOrTouch)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_draw(GuiOneChildByMenuEntryData data, GuiNodeInstance.DrawingContext_s context)
		{
		}
	}
}
