/*
 * Declares an avoid-target-diagonally node. Its settings give a per-axis distance threshold, the x
 * distance to settle at, a factor for going around the target, an offset tied to the target's
 * facing and a speed factor. The instance keeps three positions for its run.
 */
using CommonLib;
using System.Linq;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    [TagAttribute(21, "avoid target diagonally", true)]
	public sealed class BtAvoidTargetDiagonally : BtNodeData
	{
		/// <summary>
		/// This is a FixVec2, so the threshold is set separately for each axis, unlike
		/// safeDistanceX, which is a single x value.
		/// </summary>
		[Tooltip("Farther than this, we don't care", false)]
		[Drag(0.1f, 0, 4, 1)]
		[TagAttribute(1, null, true)]
		public CommonLib.FixVec2 minDistance;
		[Drag(0.1f, 0, 8, 1)]
		[TagAttribute(2, null, true)]
		[Tooltip("Distance from target at which to position ourself", false)]
		public CommonLib.Fix safeDistanceX;
		[Drag(0.1f, 0, 1, 1)]
		[TagAttribute(3, "Distance to get around", true)]
		[Tooltip("Factor: \n0:never\n1:always\n0.5: 50%%", false)]
		public CommonLib.Fix getAround;
		[TagAttribute(4, null, true)]
		[Tooltip("An offset applied to the character's position,\ndepending on where the target's facing. Actually\nit's more the target itself that we'd offset, but\neverything is relative so it's all the same.", false)]
		public CommonLib.Fix targetFacingOffset;
		[TagAttribute(5, null, true)]
		public CommonLib.Fix speedFactor;
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtAvoidTargetDiagonally()
		{}
    } /* BtAvoidTargetDiagonally */
    [TagAttribute(21, null, true)]
	public sealed class BtAvoidTargetDiagonallyInstance : BtNodeInstanceBase< BeatThemAll.Gameplay.BtAvoidTargetDiagonally,BeatThemAll.Gameplay.BtAvoidTargetDiagonallyInstance>
	{
		[TagAttribute(1, null, true)]
		public CommonLib.FixVec2 targetPos;
		[TagAttribute(2, null, true)]
		public CommonLib.FixVec2 midTarget;
		[TagAttribute(4, null, true)]
		public CommonLib.FixVec2 startPos;
		

		/// <summary>
		/// The reset clears none of targetPos, midTarget or startPos, so each keeps whatever value
		/// the previous run left.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtAvoidTargetDiagonally data)
					{
							}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtAvoidTargetDiagonallyInstance()
		{}
    } /* BtAvoidTargetDiagonallyInstance */
} /* BeatThemAll.Gameplay */
