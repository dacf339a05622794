using System;

namespace BeatThemAll
{
	[Obsolete] public enum AnimationEnum
	{
		// Order must be the one of animations in the cel animation file
		Stand, // 0, N1, N2
		Walk,
		Turn,
		
		Crouch,
		Crouched,
		CrouchTurn,
		
		JumpStart,
		Land,
		HitGround,
		StandUp,
		
		FrontShift,
		BackShift,
		
		Dash,
		BackDashBegin,
		BackDash,
		BackDashEnd,
		PrepareDash,
		
		Die,
		
		StandHitHigh, // 18
		CrouchHit, // 19
		CrouchHitBack, // 20
		AirHit, // 21
		Guard,
		GuardCrush,
		GuardHit,
		CrouchGuard,
		CrouchedGuard,
		CrouchGuardHit,
		
		/// <summary>
		/// Stays last so its value is the entry count, 28; insert new animations above it.
		/// </summary>
		count,
	}
}
