/*
 * GroundHitState subclass whose BeginState and Update overrides are empty, so a guarded hit does
 * nothing here.
 */
using System;
using BeatThemAll;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Tag(4)]
	public sealed class StandGuardHit : GroundHitState
	{
		public sealed override void BeginState(Type stateType, ChangeStateMessageEnum message)
		{
		}

		public sealed override void Update()
		{
		}
	}
}
