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
	//Tag:3
	[Tag(3, @"set sprite fill", true)]
	public sealed partial class GuiSetSpriteFillData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// Both bounds are GuiValueEnum picks, not numbers, so the fill range follows whichever
		/// values they name.
		/// </summary>
		[Tag(1, null, true)]
		public GuiValueEnum valueMin;
		[Tag(2, null, true)]
		public GuiValueEnum valueMax;
	}
}
