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
	//Tag:14
	[Tag(14, @"falling chunk", true)]
	public sealed partial class GuiSetBlockFallData : global::BeatThemAll.GuiComponentData
	{
		[Tag(1, null, true)]
		public GuiValueEnum bankedLife;
		/// <summary>
		/// Tag 5 is declared before tag 2. Keep each tag number with its field when moving fields
		/// around.
		/// </summary>
		[Tag(5, null, true)]
		public GuiValueEnum life;
		[Tag(2, null, true)]
		public int fallTime;
		[Tag(3, null, true)]
		public Vec2 offset;
		[Tag(4, null, true)]
		public float acceleration;
	}
}
