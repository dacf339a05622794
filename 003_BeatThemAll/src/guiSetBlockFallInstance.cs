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
	//Tag:14
	[Tag(14, null, true)]
	public sealed partial class GuiSetBlockFallInstance : global::BeatThemAll.GuiComponentInstanceBase<global::BeatThemAll.GuiSetBlockFallData>
	{
		/// <summary>
		/// lastValue and chunkValue are floats, so a falling chunk can stand for a non-integer
		/// amount.
		/// </summary>
		public float lastValue;
		public float chunkValue;
		public int timer;
		public bool hasBankedLife;
	}
}
