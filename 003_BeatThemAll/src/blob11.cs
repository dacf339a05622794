/*
 * Pairs GuiOneChildByBonusData, which holds the tagged settings, with GuiOneChildByBonusInstance.
 * The instance is typed on that data class, shares tag 92, keeps child node instances and a player
 * type, and overrides the update-or-touch and draw hooks.
 */
using BeatThemAll;
using CommonLib;
using Microsoft.Xna.Framework;
using System.Runtime.CompilerServices;

namespace BeatThemAll
{
	[Tag(92, "one child by bonus", true)]
	public sealed class GuiOneChildByBonusData : GuiComponentData
	{
		[Tag(1)]
		public AssetRef_s<GuiNodeData> guiNodeRef;
		[Tag(2)]
		[Tooltip("Factor")]
		public Vec2 extraSpacing;
		[Tag(3)]
		public bool fromResults;
		[Tag(4)]
		[Tooltip("reusing the component... should we rename?")]
		public bool altMovesNotBonus;
	}

	[Tag(92)]
	public sealed class GuiOneChildByBonusInstance : GuiComponentInstanceBaseWithChildren<GuiOneChildByBonusData>
	{
		[Tag(1)]
		public GuiNodeInstance[] instanceArray;
		/// <summary>
		/// PlayerType uses tag 15, leaving 2 to 14 unused in this class. It is a plain int that
		/// starts at zero.
		/// </summary>
		[Tag(15)]
		public int PlayerType;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void intern_update_or_touch(GuiOneChildByBonusData data, UpdateOrTouchDelegate updateOrTouch)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_draw(GuiOneChildByBonusData data, GuiNodeInstance.DrawingContext_s context)
		{
		}
	}
}
