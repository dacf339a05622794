/*
 * Defines an attack node with no settings and a per-character instance that runs the attack over
 * successive updates. The instance finds the character's first Attack move, waits that move's
 * aiWaitBeforeAttackDuration, starts it, and then reports from the character's state. The reset
 * sets step and both timers back to zero, so each run begins again with the lookup.
 */
using CommonLib;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    [TagAttribute(8, "Attack", true)]
	public sealed class BtAttack : BtNodeData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
public BtAttack()
		{}
    } /* BtAttack */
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
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtAttack data)
					{
			// selectedMoveId is not cleared here because step 0 always recomputes it before it is
			// used.
			this.step = 0; this.timer = 0; this.randomTimer = 0;
							}

		/// <summary>
		/// Picks the character's first attack move, waits its aiWaitBeforeAttackDuration, starts it,
		/// then runs until the move is over.
		/// </summary>
		protected sealed override ResultEnum internal_update(BeatThemAll.Gameplay.BtAttack data)
		{
			// A null move array is treated as empty, so FindIndex yields -1 and the node fails
			// instead of throwing.
			var moveArray = this.Character.Data.moveArray ?? new CharacterData.Move[0];
			if (this.step == 0)
			{
				this.selectedMoveId = System.Array.FindIndex(moveArray, m => m.command == MoveCommandEnum.Attack);
				if (this.selectedMoveId < 0)
				{
					return ResultEnum.failed;
				}
				this.step = 1;
			}
			if (this.step == 1)
			{
				// The timer is post-incremented. With a wait of 3, the first three updates (the
				// first one includes the lookup) return running and the fourth starts the move.
				// With a wait of 0, the move starts on the same call as the lookup.
				if (this.timer++ < moveArray[this.selectedMoveId].aiWaitBeforeAttackDuration)
				{
					return ResultEnum.running;
				}
				this.Character.state.start_move(moveArray[this.selectedMoveId]);
				this.step = 2;
				return ResultEnum.running;
			}
			return this.Character.state is StandMove ? ResultEnum.running : ResultEnum.succeeded;
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtAttackInstance()
		{}
    } /* BtAttackInstance */
} /* BeatThemAll.Gameplay */
