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
	//Tag:11
	[Tag(11, @"hide if", true)]
	public sealed partial class GuiHideIfData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// The field default is 0, which is always, not never. A component left unset therefore
		/// uses the always condition.
		/// </summary>
		[Tag(1, null, true)]
		public global::BeatThemAll.GuiHideIfData.ConditionEnum condition;
		/// <summary>
		/// count equals the number of conditions and must stay last. Append new ones before it and
		/// keep existing numbers unchanged.
		/// </summary>
		public enum ConditionEnum
		{
			always = 0,
			never = 1,
			demoMode = 2,
			noGoRight = 3,
			noWeapon = 4,
			noTrainWarningNear = 5,
			noTrainWarningFar = 6,
			noTrainWarningHigh = 7,
			noDemoMode = 8,
			count = 9
		}
	}
}
