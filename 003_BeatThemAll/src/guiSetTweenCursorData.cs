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
	//Tag:13
	[Tag(13, @"tween cursor", true)]
	public sealed partial class GuiSetTweenCursorData : global::BeatThemAll.GuiComponentData
	{
		[Tag(1, null, true)]
		public GuiValueEnum source;
		[Tag(2, null, true)]
		public float tweenFactor;
		[Tag(3, null, true)]
		public int preTweenDelay;
		/// <summary>
		/// An unset enum field holds 0, which is enemyHit, not none, so skipping the wait means
		/// choosing none on purpose.
		/// </summary>
		[Tag(4, null, true)]
		public global::BeatThemAll.GuiSetTweenCursorData.waitEventEnum delayOn;
		[Tag(5, null, true)]
		public bool noDownTween;
		[Tag(6, null, true)]
		public bool linear;
		/// <summary>
		/// none sits at 5, after the five event kinds, instead of at 0. count is 6, which equals
		/// the number of members before it.
		/// </summary>
		public enum waitEventEnum
		{
			enemyHit = 0,
			playerHit = 1,
			bossHit = 2,
			playerPickup = 3,
			newStage = 4,
			none = 5,
			count = 6
		}
	}
}
