/*
 * Jump state holding tagged flags for invincibility, neutral jump, disabled air control and ally
 * throw, plus a feedback asset reference; its begin, update, end and hit-box overrides have empty
 * bodies.
 */
using System;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Tag(8)]
	public sealed class Jump : CharacterState
	{
		[Tag(1)] 
		public bool invincible = false;

		[Tag(2)] 
		public AssetRef_s<FeedbackData> feedbackRef = new AssetRef_s<FeedbackData>();

		[Tag(3)] 
		public bool isNeutralJump = false;

		[Tag(4)] 
		public bool airControlDeactivated = false;

		[Tag(5)]
		public bool isAllyThrown = false;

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
