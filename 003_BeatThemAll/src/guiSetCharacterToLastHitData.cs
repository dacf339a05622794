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
	//Tag:10
	[Tag(10, @"set character to last hit", true)]
	public sealed partial class GuiSetCharacterToLastHitData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// This is a float, like the instance's displayTime counter, so the two compare directly.
		/// Keep them in the same unit.
		/// </summary>
		public float displayDuration;
	}
}
