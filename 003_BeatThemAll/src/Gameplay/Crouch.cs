/*
 * Obsolete crouch state, so using it draws a compiler warning; its begin, update, hit-box and
 * private helper methods are empty.
 */
using System;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Obsolete]
	[Tag(16)]
	public sealed class Crouch : CharacterState
	{
		public sealed override void BeginState(Type stateType, ChangeStateMessageEnum message)
		{
		}

		private void UpdateStatesChanges()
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
