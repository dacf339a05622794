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
	//Tag:94
	[Tag(94, null, true)]
	public sealed partial class GuiMultiChildrenInstance : global::BeatThemAll.GuiComponentInstanceBaseWithChildren<global::BeatThemAll.GuiMultiChildrenData>
	{
		[Tag(1, null, true)]
		public global::BeatThemAll.GuiNodeInstance[] instanceArray;
		[Tag(2, null, true)]
		public int gridWidthOverride;
		[Tag(3, null, true)]
		public int gridHeightOverride;
		/// <summary>
		/// This is stored apart from instanceArray.Length, so changing one never updates the other.
		/// Read and write them separately.
		/// </summary>
		[Tag(4, null, true)]
		public int count;
	}
}
