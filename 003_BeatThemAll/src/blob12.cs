using BeatThemAll;
using CommonLib;
using System.Runtime.CompilerServices;

namespace BeatThemAll
{
	[Tag(4, "one child by menu entry", true)]
	public sealed class GuiOneChildByMenuEntryData : GuiComponentData
	{
		/// <summary>
		/// count is the number of real layouts (3), not a layout itself. Add any new member before
		/// it.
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
		/// This field is declared after tags 6 and 7, but it is identified by its tag, not its
		/// position.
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
		/// The grid and sub-menu overrides are tagged, so they are stored with the instance, unlike
		/// gridSize and subMenuId on the data.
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
			// One child per menu entry of the sub-menu, run with the entry's id.
			var entryIds = sub_menu_entry_ids(data);
			var previous = gui_context.menuEntryId;
			spread_on_children(ref instanceArray, data.guiNodeRef, entryIds.Count, updateOrTouch, i => { var id = gui_context.menuEntryId; gui_context.menuEntryId = entryIds[i]; return id; });
			gui_context.menuEntryId = previous;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_draw(GuiOneChildByMenuEntryData data, GuiNodeInstance.DrawingContext_s context)
		{
			if (instanceArray == null)
				return;
			var entryIds = sub_menu_entry_ids(data);
			float step = 1.0f + data.extraSpacing;
			int gridWidth = System.Math.Max(1, gridWidthOverride > 0 ? gridWidthOverride : data.gridSize.x);
			var previous = gui_context.menuEntryId;
			int slot = 0;
			for (int i = 0; i < instanceArray.Length && i < entryIds.Count; ++i)
			{
				// Grid slots listed in emptySlotArray stay empty.
				while (data.layout == GuiOneChildByMenuEntryData.LayoutEnum.grid && data.emptySlotArray != null && System.Array.IndexOf(data.emptySlotArray, slot) >= 0)
					++slot;
				Vec2 offset = data.layout switch
				{
					GuiOneChildByMenuEntryData.LayoutEnum.horizontal => new Vec2(slot * step, 0),
					GuiOneChildByMenuEntryData.LayoutEnum.grid => new Vec2(slot % gridWidth * step, slot / gridWidth * step),
					_ => new Vec2(0, slot * step),
				};
				++slot;
				gui_context.menuEntryId = entryIds[i];
				context.addPos(offset);
				instanceArray[i]?.draw(context, false);
				context.addPos(-offset);
			}
			gui_context.menuEntryId = previous;
		}

		/// <summary>
		/// Ids of the screen's menu entries in the sub-menu (subMenuOverride, else the data's).
		/// </summary>
		System.Collections.Generic.List<int> sub_menu_entry_ids(GuiOneChildByMenuEntryData data)
		{
			var ids = new System.Collections.Generic.List<int>();
			var entries = gui_context.gameScreen?.menu.entryList;
			int subMenuId = subMenuOverride != 0 ? subMenuOverride : data.subMenuId;
			for (int i = 0; entries != null && i < entries.Count; ++i)
				if (entries[i].subMenuId == subMenuId)
					ids.Add(i);
			return ids;
		}
	}
}
