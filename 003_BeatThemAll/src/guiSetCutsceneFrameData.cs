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
	//Tag:61
	[Tag(61, @"set cutscene frame", true)]
	public sealed partial class GuiSetCutsceneFrameData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// The frame comes from a named value rather than a stored number, so it changes along with
		/// that value.
		/// </summary>
		[Tag(1, null, true)]
		public GuiValueEnum value;
	}
}
