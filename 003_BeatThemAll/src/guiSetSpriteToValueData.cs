// ///////////////////////////////////////////////////////////////////
// This file has been generated automatically.
// Any change you do here will be lost so DON'T DO THAT
// ///////////////////////////////////////////////////////////////////

#pragma warning disable 1591
#pragma warning disable 108
using CommonLib;
using CommonLib.Utils;
using CommonLib.Curve;
using System;
using BeatThemAll;
using BeatThemAll.Gameplay;

namespace BeatThemAll
{
	//Tag:8
	[Tag(8, @"set sprite", true)]
	public sealed partial class GuiSetSpriteToValueData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// The sprite is chosen from a named value rather than a fixed asset reference like
		/// GuiStretchedSpriteData's spriteRef.
		/// </summary>
		[Tag(1, null, true)]
		[Enum(true)]
		public GuiValueEnum value;
	}
}
