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
using BeatThemAll.Gameplay;

namespace BeatThemAll
{
	//Tag:64
	[Tag(64, @"show on event", true)]
	public sealed partial class GuiShowOnEventData : global::BeatThemAll.GuiComponentData
	{
		[Tag(1, null, true)]
		public global::BeatThemAll.Gameplay.UiEventTypeEnum eventType;
		/// <summary>
		/// Both durations count frames, not seconds, so the time on screen scales with frame rate.
		/// </summary>
		[Tag(2, null, true)]
		[Tooltip(@"In frames")]
		public int displayTime;
		[Tag(3, null, true)]
		public GuiValueEnum displayTimeAddedValue;
		/// <summary>
		/// Tag 5 is declared before tag 4. The numbers, not the order, identify these fields, so
		/// keep each with its field.
		/// </summary>
		[Tag(5, null, true)]
		public int addedValueAtMaxAdddedTime;
		[Tag(4, null, true)]
		[Tooltip(@"In frames")]
		public int displayTimeAddedMax;
	}
}
