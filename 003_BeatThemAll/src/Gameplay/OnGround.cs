/*
 * Grounded state with tagged timers and bouncing and slamming flags, all starting at zero or
 * false; set_on_ground and the begin, end, update and hit-box overrides have empty bodies, so none
 * of them change these fields.
 */
using System;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Tag(7)]
	public sealed class OnGround : CharacterState
	{
		[Tag(1)] 
		public int timer = 0;

		[Tag(2)]
		public bool isBouncing = false;

		[Tag(3)]
		public bool isSlamming = false;

		[Tag(4)]
		public int stayOnGroundTimer = 0;

		private void play_hit_ground_feedbacks()
		{
		}

		public sealed override void BeginState(Type stateType, ChangeStateMessageEnum message)
		{
		}

		public sealed override void EndState(Type stateType, ChangeStateMessageEnum message)
		{
		}

		public sealed override void Update()
		{
		}

		public void set_on_ground(int time)
		{
		}

		public sealed override void UpdateHitBox()
		{
		}
	}
}
