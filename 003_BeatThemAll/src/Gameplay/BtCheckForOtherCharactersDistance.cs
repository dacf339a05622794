/*
 * Declares a distance-check node, marked obsolete in its tooltip, whose settings are a character
 * filter and an x distance; its instance keeps no state.
 */
using CommonLib;
using System;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    [Tooltip("Obsolete, use WaitFor instead.", false)]
	[TagAttribute(20, null, true)]
	public sealed class BtCheckForOtherCharactersDistance : BtNodeData
	{
		[TagAttribute(1, null, true)]
		public BeatThemAll.Gameplay.BtCheckForOtherCharactersDistance.CharacterFilterEnum filter;
		[TagAttribute(2, null, true)]
		public CommonLib.Fix distanceX;
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtCheckForOtherCharactersDistance()
		{}
        /// <summary>
        /// The filter has a single member, enemies. That is the only named choice and also the
        /// default value of the filter field.
        /// </summary>
        public enum CharacterFilterEnum
{
    enemies,
} /* CharacterFilterEnum */

    } /* BtCheckForOtherCharactersDistance */
    [TagAttribute(20, null, true)]
	public sealed class BtCheckForOtherCharactersDistanceInstance : BtNodeInstanceBase< BeatThemAll.Gameplay.BtCheckForOtherCharactersDistance,BeatThemAll.Gameplay.BtCheckForOtherCharactersDistanceInstance>
	{
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtCheckForOtherCharactersDistance data)
					{
							}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtCheckForOtherCharactersDistanceInstance()
		{}
    } /* BtCheckForOtherCharactersDistanceInstance */
} /* BeatThemAll.Gameplay */
