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
	//Tag:6
	[Tag(6, @"set color", true)]
	public sealed partial class GuiSetColorData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// This is one fixed Color_s per component. GuiSetColorToBestComboData carries no colour
		/// field at all.
		/// </summary>
		[Tag(1, null, true)]
		public Color_s value;
	}
}
