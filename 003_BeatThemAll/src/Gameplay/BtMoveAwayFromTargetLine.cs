/*
 * Declares a node labelled "move away from target depth", with a single target-distance setting
 * and an instance that keeps one chosen direction.
 */
using CommonLib;
using System.Linq;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    [TagAttribute(6, "move away from target depth", true)]
	public sealed class BtMoveAwayFromTargetLine : BtNodeData
	{
		[TagAttribute(1, null, true)]
		public CommonLib.Fix targetDistance;
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtMoveAwayFromTargetLine()
		{}
    } /* BtMoveAwayFromTargetLine */
    [TagAttribute(6, null, true)]
	public sealed class BtMoveAwayFromTargetLineInstance : BtNodeInstanceBase< BeatThemAll.Gameplay.BtMoveAwayFromTargetLine,BeatThemAll.Gameplay.BtMoveAwayFromTargetLineInstance>
	{
		/// <summary>
		/// The direction is a Fix rather than a vector, so it is held as a single scalar. The empty
		/// reset leaves it set from the previous run.
		/// </summary>
		[TagAttribute(1, null, true)]
		public CommonLib.Fix chosenDirection;
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtMoveAwayFromTargetLine data)
					{
							}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtMoveAwayFromTargetLineInstance()
		{}
    } /* BtMoveAwayFromTargetLineInstance */
} /* BeatThemAll.Gameplay */
