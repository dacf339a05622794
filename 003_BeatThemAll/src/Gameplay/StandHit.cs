/*
 * Stun state that receive_hit enters for a living character: Update waits for
 * Character.hitStunTimer to reach zero or below, then exit hands control back through
 * change_state_to_stand_or_jump, which enters StandWalk.
 */
using System;
using BeatThemAll;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Tag(3)]
	public sealed class StandHit : GroundHitState
	{
		/// <summary>
		/// ChangeState builds a new StandHit for each hit, so these tagged fields start at zero
		/// each time.
		/// </summary>
		[Tag(1)] 
		public uint grabSourceUid = 0;

		[Tag(2)]
		public int accumulatedHitStunTime = 0;

		[Tag(3)]
		public Fix struggleVibration = 0;

		[Tag(4)]
		public int struggleInputCount = 0;

		public sealed override void BeginState(Type stateType, ChangeStateMessageEnum message)
		{
		}

		private void exit(bool playFeedbacks = true)
		{
			change_state_to_stand_or_jump();
		}


		public sealed override void struggle_input()
		{
		}

		public sealed override void freeze_update()
		{
		}

		public sealed override void Update()
		{
			// The stun runs out, then the character is back in control.
			if (Character.hitStunTimer <= 0)
			{
				exit();
			}
		}

		public sealed override void EndState(Type stateType, ChangeStateMessageEnum message)
		{
		}
	}
}
