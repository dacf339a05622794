/*
 * Pairs GuiOneChildPerBossData, which holds two node asset references, one of them for Survival
 * mode, with GuiOneChildPerBossInstance. The instance shares tag 60, keeps child node instances,
 * and overrides the update-or-touch and draw hooks of its base class.
 */
using CommonLib;
using System.Runtime.CompilerServices;
using BeatThemAll;
using BeatThemAll.Gameplay;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace BeatThemAll
{
	[Tag(60, "one child per boss", true)]
	public sealed class GuiOneChildPerBossData : GuiComponentData
	{
		[Tag(1)]
		public AssetRef_s<GuiNodeData> guiNodeRef;
		/// <summary>
		/// Both node references have the same type, AssetRef_s&lt;GuiNodeData&gt;, while the
		/// instance keeps a single instanceArray for its children.
		/// </summary>
		[Tag(2)]
		[Tooltip("Willl replace the normal GUI in Survival mode")]
		public AssetRef_s<GuiNodeData> guiNodeRefSurvival;
	}

	[Tag(60)]
	public sealed class GuiOneChildPerBossInstance : GuiComponentInstanceBaseWithChildren<GuiOneChildPerBossData>
	{
		[Tag(1)]
		public GuiNodeInstance[] instanceArray;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void intern_update_or_touch(GuiOneChildPerBossData data, UpdateOrTouchDelegate updateOrTouch)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_draw(GuiOneChildPerBossData data, GuiNodeInstance.DrawingContext_s context)
		{
		}
	}
}
