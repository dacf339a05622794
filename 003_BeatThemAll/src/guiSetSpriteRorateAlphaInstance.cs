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
	//Tag:84
	[Tag(84, null, true)]
	public sealed partial class GuiSetSpriteRorateAlphaInstance : global::BeatThemAll.GuiComponentInstanceBase<global::BeatThemAll.GuiSetSpriteRorateAlphaData>
	{
		/// <summary>
		/// This is per-instance state. Components sharing one GuiSetSpriteRorateAlphaData each keep
		/// their own _rotation.
		/// </summary>
		private float _rotation;
	}
}
