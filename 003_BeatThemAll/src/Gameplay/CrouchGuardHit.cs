/*
 * Obsolete GroundHitState subclass whose begin, update and hit-box overrides are empty, replacing
 * GroundHitState's own empty Update.
 */
using System;
using BeatThemAll;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Obsolete]
	[Tag(14)]
	public sealed class CrouchGuardHit : GroundHitState
	{
		public sealed override void BeginState(Type stateType, ChangeStateMessageEnum message)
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
