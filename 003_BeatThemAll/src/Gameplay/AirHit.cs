/*
 * Airborne hit state holding a tagged isSmallBounce flag that starts false; its begin, update,
 * freeze, hit-box and end overrides have empty bodies, so nothing reads the flag here.
 */
using System;
using BeatThemAll;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Tag(19)]
	public sealed class AirHit : CharacterState
	{
		[Tag(1)] public bool isSmallBounce = false;

		public sealed override void BeginState(Type stateType, ChangeStateMessageEnum message)
		{
		}

		public sealed override void Update()
		{
		}

		public sealed override void freeze_update()
		{
		}

		public sealed override void UpdateHitBox()
		{
		}

		public sealed override void EndState(Type stateType, ChangeStateMessageEnum message)
		{
		}
	}
}
