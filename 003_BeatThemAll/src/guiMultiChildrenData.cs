// ///////////////////////////////////////////////////////////////////
// This file has been generated automatically.
// Any change you do here will be lost so DON'T DO THAT
// ///////////////////////////////////////////////////////////////////

#pragma warning disable 1591
#pragma warning disable 108
using CommonLib;
using CommonLib.Utils;
using CommonLib.Curve;
using BeatThemAll;
using BeatThemAll.Gameplay;

namespace BeatThemAll
{
	//Tag:94
	[Tag(94, @"multi children", true)]
	public sealed partial class GuiMultiChildrenData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// Tag ids in this class skip from 4 to 6; no field uses 5.
		/// </summary>
		[Tag(1, null, true)]
		public AssetRef_s<global::BeatThemAll.GuiNodeData> guiNodeRef;
		[Tag(2, null, true)]
		public float extraSpacing;
		[Tag(3, null, true)]
		[Tooltip(@"To filter only the menu entries with this ID, when the list is broken in many blocks.")]
		public global::BeatThemAll.GuiMultiChildrenData.LayoutEnum layout;
		[Tag(4, null, true)]
		[Tooltip(@"for grid layout only")]
		public global::BeatThemAll.GuiMultiChildrenData.GridFillOrderEnum gridFillOrder;
		[Tag(6, null, true)]
		[Tooltip(@"for grid layout only")]
		public IntVec2 gridSize;
		[Tag(7, null, true)]
		[Tooltip(@"0-based local index. Can be used as spacer or to make something look better. Only for grids.")]
		public int[] emptySlotArray;
		/// <summary>
		/// count is 3, which equals the number of layouts declared before it.
		/// </summary>
		public enum LayoutEnum
		{
			vertical = 0,
			horizontal = 1,
			grid = 2,
			count = 3
		}

		/// <summary>
		/// Unlike LayoutEnum, this enum has no trailing count member. It holds just the two orders,
		/// 0 and 1, so an unset field means vertical.
		/// </summary>
		public enum GridFillOrderEnum
		{
			vertical = 0,
			horizontal = 1
		}
	}
}
