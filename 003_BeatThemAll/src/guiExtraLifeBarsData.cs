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
	//Tag:12
	[Tag(12, @"spawn extra life bar", true)]
	public sealed partial class GuiExtraLifeBarsData : global::BeatThemAll.GuiComponentData
	{
		[Tag(1, null, true)]
		public AssetRef_s<global::BeatThemAll.GuiNodeData> guiNodeRef;
		[Tag(2, null, true)]
		public Vec2 offset;
		/// <summary>
		/// There is one Color_s per entry. With an empty array there is no colour to pick from.
		/// </summary>
		[Tag(3, null, true)]
		public Color_s[] colorArray;
	}
}
