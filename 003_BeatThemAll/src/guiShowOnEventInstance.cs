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
	//Tag:64
	[Tag(64, null, true)]
	public sealed partial class GuiShowOnEventInstance : global::BeatThemAll.GuiComponentInstanceBase<global::BeatThemAll.GuiShowOnEventData>
	{
		/// <summary>
		/// This timer is a float, even though the data's display times are whole frames.
		/// </summary>
		private float timer;
	}
}
