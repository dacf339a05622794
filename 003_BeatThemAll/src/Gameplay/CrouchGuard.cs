/*
 * Obsolete state, so references warn at compile time; its begin, update and hit-box overrides have
 * empty bodies.
 */
using System;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Tag(15)]
	[Obsolete]
	public sealed class CrouchGuard : CharacterState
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
