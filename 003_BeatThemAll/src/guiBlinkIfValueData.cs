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
	//Tag:79
	[Tag(79, @"blink if value", true)]
	public sealed partial class GuiBlinkIfValueData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// This embeds a full GuiBlinkData, so every blink setting is configured on this component
		/// itself.
		/// </summary>
		[Tag(1, null, true)]
		public GuiBlinkData blinkData;
		[Tag(2, null, true)]
		public GuiValueEnum value;
		[Tag(3, null, true)]
		public bool valueIs;
	}
}
