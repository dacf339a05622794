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
	//Tag:40
	[Tag(40, null, true)]
	public sealed partial class GuiMultiSpriteInstance : global::BeatThemAll.GuiComponentInstanceBase<global::BeatThemAll.GuiMultiSpriteData>
	{
		/// <summary>
		/// frame is a float, so progress between sprites is kept across updates instead of being
		/// rounded to whole sprites.
		/// </summary>
		private float frame;
		private bool inited;
		private GuiCutsceneInstance cutscene;
	}
}
