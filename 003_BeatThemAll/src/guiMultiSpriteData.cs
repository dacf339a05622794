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
	//Tag:40
	[Tag(40, @"Multi sprite (cycling)", true)]
	public sealed partial class GuiMultiSpriteData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// The tag title says these sprites cycle, so at least one entry is needed for the cycle to
		/// have anything to show.
		/// </summary>
		[Tag(1, null, true)]
		public AssetRef_s<global::BeatThemAll.SpriteData>[] spriteDataArray;
		[Tag(2, null, true)]
		public float frameRate;
		/// <summary>
		/// offset is an int, so it can only shift the cycle by whole steps.
		/// </summary>
		[Tag(3, null, true)]
		[Drag(0.01f, 0, 100, 1)]
		public int offset;
	}
}
