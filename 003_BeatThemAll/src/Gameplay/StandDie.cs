/*
 * Obsolete state whose begin, update and hit-box overrides have empty bodies; references to it
 * draw compiler warnings.
 */
using System;
using BeatThemAll;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Tag(6)]
	[Obsolete]
	public sealed class StandDie : CharacterState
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
