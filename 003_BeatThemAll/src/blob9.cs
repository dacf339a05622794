/*
 * Pairs GuiOneChildPerObjectiveData, which holds spacing, completed-state font and color, stamp
 * effect settings and a textbox name, with GuiOneChildPerObjectiveInstance. The instance shares
 * tag 89, keeps child node instances plus untagged per-instance arrays and flags, and overrides
 * the update-or-touch and draw hooks.
 */
using BeatThemAll;
using CommonLib;
using Microsoft.Xna.Framework;
using System.Runtime.CompilerServices;

namespace BeatThemAll
{
	[Tag(89, "one child per objective", true)]
	public sealed class GuiOneChildPerObjectiveData : GuiComponentData
	{
		[Tag(1)]
		public AssetRef_s<GuiNodeData> guiNodeRef;
		[Tag(2)]
		public float verticalSpacing;
		[Tag(3)]
		public AssetRef_s<MetaFont> fontWhenDone;
		[Tag(4)]
		public Color_s fxColorWhenDone;
		/// <summary>
		/// Tag numbers skip 5, 8 and 9 in this class.
		/// </summary>
		[Tag(6)]
		[Tooltip("stamping effect on completion, in frames")]
		public int stampDuration;
		[Tag(7)]
		[Tooltip("stamping effect on completion, scaling factor")]
		public float stampAmount;
		[Tag(10)]
		[Tooltip("Name of the textbox in which to print task/hints")]
		public string tutorialTextBoxName;
	}

	[Tag(89)]
	public sealed class GuiOneChildPerObjectiveInstance : GuiComponentInstanceBaseWithChildren<GuiOneChildPerObjectiveData>
	{
		[Tag(1)]
		public GuiNodeInstance[] instanceArray;
		/// <summary>
		/// These four fields carry no Tag. firstFrame starts false and lastCtrlCfgHash starts at
		/// zero, so a stored hash of zero can't be told apart from no hash stored yet.
		/// </summary>
		bool[] lastStateArray;
		float[] stampFxArray;
		bool firstFrame;
		int lastCtrlCfgHash;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void intern_update_or_touch(GuiOneChildPerObjectiveData data, UpdateOrTouchDelegate updateOrTouch)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_draw(GuiOneChildPerObjectiveData data, GuiNodeInstance.DrawingContext_s context)
		{
		}
	}
}
