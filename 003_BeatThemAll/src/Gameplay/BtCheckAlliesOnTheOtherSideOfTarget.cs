/*
 * Declares a check node whose settings are a comparison operator and an integer reference labelled
 * "to", and whose instance holds no state of its own.
 */
using CommonLib;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    [TagAttribute(14, "check allies on the other side differencial", true)]
	public sealed class BtCheckAlliesOnTheOtherSideOfTarget : BtNodeData
	{
		[TagAttribute(1, null, true)]
		public CommonLib.ComparisonEnum comparison;
		[TagAttribute(2, "to", true)]
		public int reference;
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtCheckAlliesOnTheOtherSideOfTarget()
		{}
    } /* BtCheckAlliesOnTheOtherSideOfTarget */
    [TagAttribute(14, null, true)]
	public sealed class BtCheckAlliesOnTheOtherSideOfTargetInstance : BtNodeInstanceBase< BeatThemAll.Gameplay.BtCheckAlliesOnTheOtherSideOfTarget,BeatThemAll.Gameplay.BtCheckAlliesOnTheOtherSideOfTargetInstance>
	{
		

		/// <summary>
		/// With no instance fields there is nothing to reset, and no value carries from one update
		/// of this node to the next.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtCheckAlliesOnTheOtherSideOfTarget data)
					{
							}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtCheckAlliesOnTheOtherSideOfTargetInstance()
		{}
    } /* BtCheckAlliesOnTheOtherSideOfTargetInstance */
} /* BeatThemAll.Gameplay */
