/*
 * Airborne state with a tagged air-grab flag, enabled by default, and a grab move counter starting
 * at zero; its begin, end, update and hit-box overrides are empty.
 */
using System;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Tag(17)]
	public sealed class AirMove : CharacterState
	{
		[Tag(1)] 
		public bool airGrabEnabled = true;

		[Tag(2)] 
		public int grabMoveCount = 0;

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
