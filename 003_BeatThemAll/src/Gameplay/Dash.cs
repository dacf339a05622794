/*
 * Obsolete state holding a tagged zSpeed that starts at zero; its begin and update overrides are
 * empty.
 */
using System;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Obsolete]
	[Tag(11)]
	public sealed class Dash : CharacterState
	{
		[Tag(1)] public Fix zSpeed = 0;

		public sealed override void BeginState(Type stateType, ChangeStateMessageEnum message)
		{
		}

		public sealed override void Update()
		{
		}
	}
}
