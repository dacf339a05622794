/*
 * Declares a keep-distance node. Its settings give a distance range, a random y amount, a
 * speed-coefficient range and a per-axis success tolerance. The instance holds a chosen position
 * and a chosen speed coefficient.
 */
using CommonLib;
using System.Linq;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    [TagAttribute(9, "Keep distance from target", true)]
	public sealed class BtKeepDistanceFromTarget : BtNodeData
	{
		[TagAttribute(1, null, true)]
		public CommonLib.Fix minDistance;
		[TagAttribute(2, null, true)]
		public CommonLib.Fix maxDistance;
		[TagAttribute(4, null, true)]
		public CommonLib.Fix randomY;
		[TagAttribute(5, null, true)]
		public CommonLib.Fix minSpeedCoef;
		[TagAttribute(6, null, true)]
		public CommonLib.Fix maxSpeedCoef;
		/// <summary>
		/// This field is declared last but tagged 3; tag numbers in this class do not follow field
		/// order.
		/// </summary>
		[TagAttribute(3, "distance tolerance for success", true)]
		public CommonLib.FixVec2 tolerance;
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtKeepDistanceFromTarget()
		{}
    } /* BtKeepDistanceFromTarget */
    [TagAttribute(9, null, true)]
	public sealed class BtKeepDistanceFromTargetInstance : BtNodeInstanceBase< BeatThemAll.Gameplay.BtKeepDistanceFromTarget,BeatThemAll.Gameplay.BtKeepDistanceFromTargetInstance>
	{
		[TagAttribute(1, null, true)]
		public CommonLib.FixVec2 chosenPos;
		[TagAttribute(2, null, true)]
		public CommonLib.Fix chosenSpeedCoef;
		

		/// <summary>
		/// The reset clears neither chosen value, so both persist from the previous run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtKeepDistanceFromTarget data)
					{
							}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtKeepDistanceFromTargetInstance()
		{}
    } /* BtKeepDistanceFromTargetInstance */
} /* BeatThemAll.Gameplay */
