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
	//Tag:65
	[Tag(65, @"hide if visible", true)]
	public sealed partial class GuiHideIfVisibleData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// Nodes are matched by name string. Renaming a node stops it matching unless the entry
		/// here is renamed too.
		/// </summary>
		[Tag(1, @"UI Elements", true)]
		[Tooltip(@"Names of the uiNodes to check for.")]
		public string[] nodeNameArray;
	}
}
