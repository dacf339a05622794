/*
 * Obsolete state, warned on use, whose begin, update, end and hit-box overrides are all empty, so
 * it leaves the character unchanged.
 */
using System;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Tag(12)]
	[Obsolete]
	public sealed class CrouchMove : CharacterState
	{
		public sealed override void BeginState(Type stateType, ChangeStateMessageEnum message)
		{
		}

		public sealed override void Update()
		{
		}

		public sealed override void EndState(Type stateType, ChangeStateMessageEnum message)
		{
		}

		public sealed override void UpdateHitBox()
		{
		}
	}
}
