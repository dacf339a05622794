/*
 * Guard state whose begin, update and hit-box overrides and its set_anim_guard helper are empty,
 * so guarding changes nothing here.
 */
using System;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Tag(5)]
	public sealed class StandGuard : CharacterState
	{
		public sealed override void BeginState(Type stateType, ChangeStateMessageEnum message)
		{
		}

		private void set_anim_guard()
		{
		}

		public sealed override void Update()
		{
		}

		public sealed override void UpdateHitBox()
		{
		}
	}
}
