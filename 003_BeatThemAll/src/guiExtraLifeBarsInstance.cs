// ///////////////////////////////////////////////////////////////////
// This file has been generated automatically.
// Any change you do here will be lost so DON'T DO THAT
// ///////////////////////////////////////////////////////////////////

#pragma warning disable 1591
#pragma warning disable 108
using CommonLib;
using CommonLibXna;
using BeatThemAll.Gameplay;
using System.Runtime.CompilerServices;

namespace BeatThemAll
{
	//Tag:12
	[Tag(12, null, true)]
	public sealed partial class GuiExtraLifeBarsInstance : global::BeatThemAll.GuiComponentInstanceBaseWithChildren<global::BeatThemAll.GuiExtraLifeBarsData>
	{
		/// <summary>
		/// This is public and tagged, the same as GuiMultiChildrenInstance.instanceArray. Both
		/// classes derive from GuiComponentInstanceBaseWithChildren.
		/// </summary>
		[Tag(1, null, true)]
		public global::BeatThemAll.GuiNodeInstance[] instanceArray;
	}
}
