/*
 * Obsolete GroundHitState subclass; its begin, end, update and hit-box overrides have empty
 * bodies, so entering or leaving it changes nothing on the character.
 */
using System;
using BeatThemAll;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Obsolete]
	[Tag(13)]
	public sealed class CrouchHit : GroundHitState
	{
		public sealed override void BeginState(Type stateType, ChangeStateMessageEnum message)
		{
		}

		public sealed override void EndState(Type stateType, ChangeStateMessageEnum message)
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
