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
	//Tag:15
	[Tag(15, @"blink", true)]
	public sealed partial class GuiBlinkData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// The editor label gives the unit as hertz, so a value of 2 means two blink cycles each
		/// second.
		/// </summary>
		[Tag(1, @"speed(Hz)", true)]
		public float speed;
		/// <summary>
		/// Tag ids 1 to 8 are each used once in this class, but they do not follow field order:
		/// this field has 6, and the four fields after it have 2 to 5.
		/// </summary>
		[Tag(6, null, true)]
		[Tooltip(@"To sync things together")]
		public bool globalTimer;
		[Tag(2, null, true)]
		[Drag(0.01f, 0, 10, 1)]
		public float bias;
		[Tag(3, null, true)]
		[Drag(1, 0, 1, 1)]
		public float smooth;
		[Tag(4, null, true)]
		[Tooltip(@"0: no max")]
		public int maxBlinkCount;
		[Tag(5, null, true)]
		[Tooltip(@"To play at each blink")]
		public AssetRef_s<global::BeatThemAll.FeedbackData> feedback;
		/// <summary>
		/// Left unset, a bool field is false, so text effects are not affected unless this is
		/// switched on.
		/// </summary>
		[Tag(7, null, true)]
		[Tooltip(@"By default it won't affect the fx, but we often want it")]
		public bool affectTextFx;
		[Tag(8, null, true)]
		[Tooltip(@"the GO blink can blink forever with only the sound stopping after a while.")]
		public bool isGo;
	}
}
