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
	//Tag:5
	[Tag(5, @"stretched sprite", true)]
	public sealed partial class GuiStretchedSpriteData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// This holds one sprite reference. Unlike GuiMultiSpriteData's array, nothing cycles here.
		/// </summary>
		[Tag(1, null, true)]
		public AssetRef_s<global::BeatThemAll.SpriteData> spriteRef;
	}
}
