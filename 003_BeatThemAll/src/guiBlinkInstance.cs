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
	//Tag:15
	[Tag(15, null, true)]
	public sealed partial class GuiBlinkInstance : global::BeatThemAll.GuiComponentInstanceBase<global::BeatThemAll.GuiBlinkData>
	{
		private bool wasDisplayed;
		private bool newBlink;
		private int blinkCount;
		/// <summary>
		/// startTime is a long, so it holds values past the int range.
		/// </summary>
		private long startTime;
	}
}
