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
	//Tag:59
	[Tag(59, null, true)]
	public sealed partial class GuiMovestarsInstance : global::BeatThemAll.GuiComponentInstanceBaseWithChildren<global::BeatThemAll.GuiMovestarsData>
	{
		[Tag(1, null, true)]
		public global::BeatThemAll.GuiNodeInstance[] instanceArray;
		/// <summary>
		/// This is a float, so mid-tween it can rest between two whole star counts.
		/// </summary>
		[Tag(2, null, true)]
		public float tweenedValue;
		private string _text;
	}
}
