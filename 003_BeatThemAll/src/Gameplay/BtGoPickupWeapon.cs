/*
 * Declares a go-pickup-weapon node whose only setting is a give-up time, with an instance that
 * counts a timer and a step.
 */
using CommonLib;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    [TagAttribute(26, "go pickup weapon", true)]
	public sealed class BtGoPickupWeapon : BtNodeData
	{
		[TagAttribute(1, null, true)]
		public int timeForGivingUp;
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtGoPickupWeapon()
		{}
    } /* BtGoPickupWeapon */
    [TagAttribute(26, null, true)]
	public sealed class BtGoPickupWeaponInstance : BtNodeInstanceBase< BeatThemAll.Gameplay.BtGoPickupWeapon,BeatThemAll.Gameplay.BtGoPickupWeaponInstance>
	{
		[TagAttribute(1, null, true)]
		public int timer;
		[TagAttribute(2, null, true)]
		public int step;
		

		/// <summary>
		/// Both counters go back to zero, so each run counts its give-up time from the start and
		/// begins at the first step.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtGoPickupWeapon data)
					{
			this.timer = 0; this.step = 0;
							}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtGoPickupWeaponInstance()
		{}
    } /* BtGoPickupWeaponInstance */
} /* BeatThemAll.Gameplay */
