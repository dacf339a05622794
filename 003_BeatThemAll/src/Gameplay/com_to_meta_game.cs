/*
 * Packs one player's input for a frame into three bytes: a stick angle quantized to 256 steps, a
 * bit mask of buttons, and a flag byte whose lowest bit says the stick is pushed. Properties
 * convert between these bytes and degrees, direction vectors and booleans. EndSessionEnum lists a
 * session's end states.
 */
using System;
using CommonLib;
using System.Runtime.CompilerServices;

namespace BeatThemAll.Gameplay;

public static partial class com_to_meta_game
{
	[ProtoRoot(false)]
	public partial struct PlayerFrameInputs_s : IEquatable<PlayerFrameInputs_s>
	{
		[Tag(1)]
		public byte encodedStickAngle;

		/// <summary>
		/// Bit values set below are 1 Jump, 2 AttackX, 4 AttackY, 8 PickupThrow and 16 BackAttack.
		/// Each setter ORs its bit in or masks it out, so the other bits keep their values.
		/// </summary>
		[Tag(2)]
		public byte encodedButtons;
		[Tag(3)]
		public byte flags;
		public Fix StickAngleDegrees
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => (Fix)(encodedStickAngle * 360.0 / 256);
			// Wraps the angle into [0, 360) and scales it by 256/360, about 1.4 degrees per step.
			// For example, 90 becomes 64, and -90 becomes 270 and then 192. 359.5 rounds to 256,
			// which the default unchecked byte cast turns into 0.
			set => encodedStickAngle = (byte)(int)System.Math.Round(((value.ToDouble() % 360 + 360) % 360) * 256 / 360);
		}
		public FixVec2 StickDirection
		{
			// Returns zero whenever StickPushed is false, whatever the stored angle. Otherwise it
			// returns the cosine and sine of the angle in radians, so a stored 64 (90 degrees)
			// gives roughly (0, 1).
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => StickPushed ? new FixVec2(FixTrig.cos(StickAngleDegrees * (Fix)(System.Math.PI / 180)), FixTrig.sin(StickAngleDegrees * (Fix)(System.Math.PI / 180))) : FixVec2.zero;
		}
		public bool Jump
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { encodedButtons = (byte)(value ? encodedButtons | 1 : encodedButtons & ~1); }
		}
		public bool AttackX
		{
			get => (encodedButtons & 2) != 0;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { encodedButtons = (byte)(value ? encodedButtons | 2 : encodedButtons & ~2); }
		}
		public bool AttackY
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { encodedButtons = (byte)(value ? encodedButtons | 4 : encodedButtons & ~4); }
		}
		public bool PickupThrow
		{
			get => (encodedButtons & 8) != 0;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { encodedButtons = (byte)(value ? encodedButtons | 8 : encodedButtons & ~8); }
		}
		public bool BackAttack
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { encodedButtons = (byte)(value ? encodedButtons | 16 : encodedButtons & ~16); }
		}
		public bool StickPushed
		{
			get => (flags & 1) != 0;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { flags = (byte)(value ? flags | 1 : flags & ~1); }
		}
		public bool StickButt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		public bool StarMove
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		public bool UsesTouch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
	}

	/// <summary>
	/// none is the first member, value 0, so a default EndSessionEnum reads as none.
	/// </summary>
	public enum EndSessionEnum
	{
		none,
		success,
		gameOver
	}
}
