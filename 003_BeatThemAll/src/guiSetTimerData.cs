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
	//Tag:16
	[Tag(16, @"set timer", true)]
	public sealed partial class GuiSetTimerData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// The timer source is a GuiValueEnum choice, not a number, so it follows whichever value
		/// it names.
		/// </summary>
		[Tag(1, null, true)]
		public GuiValueEnum value;
	}
}
