/*
 * Declares a node that moves a character to the far side of its target. The settings give a random
 * radius range, a spread half-angle, a speed factor and a maximum duration. The instance keeps an
 * offset, a turning direction, damped and original targets, a best x distance and two timers.
 */
using CommonLib;
using System.Linq;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    [TagAttribute(13, "move to other side of target", true)]
	public sealed class BtMoveToOtherSideOfTarget : BtNodeData
	{
		[Tooltip("min distance from the target (random between min and max)", false)]
		[TagAttribute(1, null, true)]
		public CommonLib.Fix destinationMinRadius;
		[Tooltip("max distance from the target (random between min and max)", false)]
		[TagAttribute(2, null, true)]
		public CommonLib.Fix destinationMaxRadius;
		[Tooltip("0: always on the same line as the target.\nThe bigger, the farther from the target character line.", false)]
		[TagAttribute(3, null, true)]
		public CommonLib.Fix spreadHalfAngle;
		[TagAttribute(4, "speed factor", true)]
		public CommonLib.Fix speedFactor;
		/// <summary>
		/// maxDuration is a Fix, while the instance's timers are ints.
		/// </summary>
		[TagAttribute(5, null, true)]
		public CommonLib.Fix maxDuration;
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtMoveToOtherSideOfTarget()
		{}
    } /* BtMoveToOtherSideOfTarget */
    [TagAttribute(13, null, true)]
	public sealed class BtMoveToOtherSideOfTargetInstance : BtNodeInstanceBase< BeatThemAll.Gameplay.BtMoveToOtherSideOfTarget,BeatThemAll.Gameplay.BtMoveToOtherSideOfTargetInstance>
	{
		[TagAttribute(1, null, true)]
		public CommonLib.FixVec2 targetOffset;
		[TagAttribute(2, null, true)]
		public bool counterClockwise;
		[TagAttribute(3, null, true)]
		public CommonLib.FixVec2 dampedTarget;
		[TagAttribute(4, null, true)]
		public CommonLib.FixVec2 originalTarget;
		[TagAttribute(5, null, true)]
		public CommonLib.Fix bestDistanceXToTarget;
		[TagAttribute(6, null, true)]
		public int timer;
		[TagAttribute(7, null, true)]
		public int noProgressTimer;
		/// <summary>
		/// These fields are readonly and untagged, so they can be set only during construction and
		/// are not part of the tagged instance state.
		/// </summary>
		private readonly CommonLib.FixVec2 toScreen;
		private readonly CommonLib.FixVec2 toField;
		

		/// <summary>
		/// Both timers restart at zero, but the stored offset, targets and best distance are kept
		/// from the previous run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtMoveToOtherSideOfTarget data)
					{
			this.timer = 0; this.noProgressTimer = 0;
							}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtMoveToOtherSideOfTargetInstance()
		{}
    } /* BtMoveToOtherSideOfTargetInstance */
} /* BeatThemAll.Gameplay */
