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
	//Tag:84
	[Tag(84, @"set sprite rotate alpha", true)]
	public sealed partial class GuiSetSpriteRorateAlphaData : global::BeatThemAll.GuiComponentData
	{
		[Tag(1, null, true)]
		public float baseValue;
		/// <summary>
		/// The unit is whole turns, not degrees. At 0.5 one full turn takes 2 seconds. At 2 a turn
		/// takes half a second.
		/// </summary>
		[Tag(2, null, true)]
		[Tooltip(@"rotations per second")]
		public float roationSpeed;
	}
}
