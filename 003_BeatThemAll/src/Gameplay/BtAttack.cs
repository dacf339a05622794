using CommonLib;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    /// <summary>
    /// No fields of its own; per-run state lives in BtAttackInstance, which carries the same tag 8.
    /// </summary>
    [TagAttribute(8, "Attack", true)]
	public sealed class BtAttack : BtNodeData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
public BtAttack()
		{}
    } /* BtAttack */
    /// <summary>
    /// The base takes the data type and this instance type itself, so shared node code is typed to
    /// both.
    /// </summary>
    [TagAttribute(8, null, true)]
	public sealed class BtAttackInstance : BtNodeInstanceBase< BeatThemAll.Gameplay.BtAttack,BeatThemAll.Gameplay.BtAttackInstance>
	{
		[TagAttribute(1, null, true)]
		public int step;
		[TagAttribute(2, null, true)]
		public int timer;
		[TagAttribute(3, null, true)]
		public int selectedMoveId;
		[TagAttribute(4, null, true)]
		public int randomTimer;
		

		/// <summary>
		/// Receives the BtAttack data this instance belongs to.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtAttack data)
					{
			this.step = 0; this.timer = 0; this.randomTimer = 0;
							}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtAttackInstance()
		{}
    } /* BtAttackInstance */
} /* BeatThemAll.Gameplay */
