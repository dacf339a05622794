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
	//Tag:9
	[Tag(9, @"hide if character is not validated", true)]
	public sealed partial class GuiHideIfNotCharacterValidatedData : global::BeatThemAll.GuiComponentData
	{
	}
}
