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
	//Tag:7
	[Tag(7, @"hide if not selected", true)]
	public sealed partial class GuiHideIfNotSelectedData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// A component that never sets playerNum gets the default 0.
		/// </summary>
		[Tag(1, null, true)]
		public int playerNum;
	}
}
