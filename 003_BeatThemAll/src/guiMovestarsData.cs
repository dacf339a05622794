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
	//Tag:59
	[Tag(59, @"spawn move stars", true)]
	public sealed partial class GuiMovestarsData : global::BeatThemAll.GuiComponentData
	{
		[Tag(1, null, true)]
		public AssetRef_s<global::BeatThemAll.GuiNodeData> guiNodeRef;
		[Tag(2, null, true)]
		public Vec2 offset;
		/// <summary>
		/// Gaining and spending take separate frame counts, so the two directions can animate at
		/// different speeds with the same easing.
		/// </summary>
		[Tag(3, @"gain duration", true)]
		[Tooltip(@"in frames")]
		public int gainDuration;
		[Tag(4, @"spend duration", true)]
		[Tooltip(@"in frames")]
		public int spendDuration;
		[Tag(5, null, true)]
		public CurveKeyTypeEnum easing;
		[Tag(6, null, true)]
		public int max;
	}
}
