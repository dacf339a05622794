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
	//Tag:73
	[Tag(73, null, true)]
	public sealed partial class GuiHideIfValueInstance : global::BeatThemAll.GuiComponentInstanceBase<global::BeatThemAll.GuiHideIfValueData>
	{
	}
}
