/*
 * Declares a move-inside-camera node with an x margin, separate top and bottom z margins and an
 * attack permission. Its instance keeps a destination and a timer.
 */
using CommonLib;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    [TagAttribute(23, "move inside camera", true)]
	public sealed class BtMoveInsideCamera : BtNodeData
	{
		[TagAttribute(1, null, true)]
		public CommonLib.Fix distanceX;
		/// <summary>
		/// The top and bottom margins are separate settings, so the allowed band can be asymmetric
		/// in z.
		/// </summary>
		[TagAttribute(2, null, true)]
		public CommonLib.Fix distanceZTop;
		[TagAttribute(3, null, true)]
		public CommonLib.Fix distanceZBottom;
		[TagAttribute(4, null, true)]
		public bool canAttack;
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtMoveInsideCamera()
		{}
    } /* BtMoveInsideCamera */
    [TagAttribute(23, null, true)]
	public sealed class BtMoveInsideCameraInstance : BtNodeInstanceBase< BeatThemAll.Gameplay.BtMoveInsideCamera,BeatThemAll.Gameplay.BtMoveInsideCameraInstance>
	{
		[TagAttribute(1, null, true)]
		public CommonLib.FixVec2 destination;
		[TagAttribute(2, null, true)]
		public int timer;
		

		/// <summary>
		/// Only the timer is zeroed; destination keeps its previous value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtMoveInsideCamera data)
					{
			this.timer = 0;
							}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtMoveInsideCameraInstance()
		{}
    } /* BtMoveInsideCameraInstance */
} /* BeatThemAll.Gameplay */
