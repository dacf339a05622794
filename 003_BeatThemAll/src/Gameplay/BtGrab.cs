/*
 * Declares a grab node configured by a duration and a speed factor, with an instance that holds a
 * step and a timer.
 */
using CommonLib;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    [TagAttribute(19, null, true)]
	public sealed class BtGrab : BtNodeData
	{
		[TagAttribute(1, null, true)]
		public int duration;
		[TagAttribute(4, null, true)]
		public CommonLib.Fix speedFactor;
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtGrab()
		{}
    } /* BtGrab */
    [TagAttribute(19, null, true)]
	public sealed class BtGrabInstance : BtNodeInstanceBase< BeatThemAll.Gameplay.BtGrab,BeatThemAll.Gameplay.BtGrabInstance>
	{
		[TagAttribute(1, null, true)]
		public int step;
		[TagAttribute(2, null, true)]
		public int timer;
		

		/// <summary>
		/// Zeroing step and timer makes each run restart its sequence and count its duration from
		/// the beginning.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtGrab data)
					{
			this.step = 0; this.timer = 0;
							}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtGrabInstance()
		{}
    } /* BtGrabInstance */
} /* BeatThemAll.Gameplay */
