using System;
using CommonLib;
using System.Runtime.CompilerServices;

namespace BeatThemAll.Gameplay;

public static partial class com_to_meta_game
{
	[ProtoRoot(false)]
	public partial struct PlayerFrameInputs_s : IEquatable<PlayerFrameInputs_s>
	{
		/// <summary>
		/// Only these three bytes carry a Tag; the properties below have none. Because this is a
		/// struct, setting a property on a copy, such as an element read out of a List, leaves the
		/// stored value unchanged.
		/// </summary>
		[Tag(1)]
		public byte encodedStickAngle;

		[Tag(2)]
		public byte encodedButtons;
		[Tag(3)]
		public byte flags;
		public Fix StickAngleDegrees
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		public FixVec2 StickDirection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		public bool Jump
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		public bool AttackX
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		public bool AttackY
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		public bool PickupThrow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		public bool BackAttack
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		public bool StickPushed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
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
	/// none has the value 0, so a default or unset value reads as no ending rather than as success
	/// or gameOver.
	/// </summary>
	public enum EndSessionEnum
	{
		none,
		success,
		gameOver
	}
}
