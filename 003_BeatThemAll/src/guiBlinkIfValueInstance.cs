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
	//Tag:79
	[Tag(79, null, true)]
	public sealed partial class GuiBlinkIfValueInstance : global::BeatThemAll.GuiComponentInstanceBase<global::BeatThemAll.GuiBlinkIfValueData>
	{
		/// <summary>
		/// Each component has its own private GuiBlinkInstance, so blink counts and start times are
		/// never shared between components.
		/// </summary>
		private GuiBlinkInstance instance;
	}
}
