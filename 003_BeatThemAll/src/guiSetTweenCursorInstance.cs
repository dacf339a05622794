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
	//Tag:13
	[Tag(13, null, true)]
	public sealed partial class GuiSetTweenCursorInstance : global::BeatThemAll.GuiComponentInstanceBase<global::BeatThemAll.GuiSetTweenCursorData>
	{
		/// <summary>
		/// This holds a Character object, unlike GuiSetCharacterToLastHitInstance's uint id. The
		/// character therefore stays reachable while stored here.
		/// </summary>
		public global::BeatThemAll.Gameplay.Character lastValidator;
		public float lastValue;
		public int timer;
	}
}
