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
	//Tag:10
	[Tag(10, null, true)]
	public sealed partial class GuiSetCharacterToLastHitInstance : global::BeatThemAll.GuiComponentInstanceBase<global::BeatThemAll.GuiSetCharacterToLastHitData>
	{
		private float displayTime;
		/// <summary>
		/// The enemy is kept as a uint id rather than a Character reference, so holding it does not
		/// keep a hit enemy object reachable.
		/// </summary>
		private uint enemyUid;
	}
}
