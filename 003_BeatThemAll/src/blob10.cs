/*
 * Declares a GUI component as a pair. GuiOneChildPerCommandData carries the tagged, editable
 * settings. GuiOneChildPerCommandInstance is typed on that data class, shares its tag number 90,
 * holds child node instances and overrides the update-or-touch and draw hooks of its base class;
 * both hooks receive the data object.
 */
using System.Runtime.CompilerServices;
using CommonLib;
using Microsoft.Xna.Framework;
namespace BeatThemAll
{
	[Tag(90, "one child per command", true)]
	public sealed class GuiOneChildPerCommandData : GuiComponentData
	{
		[Tag(1)]
		public AssetRef_s<GuiNodeData> guiNodeRef;
		[Tag(2)]
		public int maxDisplayed;
		[Tag(3)]
		public float verticalSpacing;
		[Tag(4)]
		[Tooltip("0: no fade, 1 full fade.")]
		public float totalFadeOut;
		[Tag(5)]
		[Tooltip("0: none, 1: full ")]
		public float moveNudge;
		[Tag(6)]
		[Tooltip("Power: .25: lots, 1: linear")]
		public float moveEasing;
		[Tag(7)]
		[Tooltip("In frames, smoothing effect on new presses")]
		public int moveLatency;
	}

	[Tag(90)]
	public sealed class GuiOneChildPerCommandInstance : GuiComponentInstanceBaseWithChildren<GuiOneChildPerCommandData>
	{
		[Tag(1)]
		public GuiNodeInstance[] instanceArray;
		/// <summary>
		/// nudgeFactor and spacingFactor carry no Tag, unlike instanceArray, and both start at
		/// zero.
		/// </summary>
		float nudgeFactor;
		float spacingFactor;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void intern_update_or_touch(GuiOneChildPerCommandData data, UpdateOrTouchDelegate updateOrTouch)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_draw(GuiOneChildPerCommandData data, GuiNodeInstance.DrawingContext_s context)
		{
		}
	}
}
