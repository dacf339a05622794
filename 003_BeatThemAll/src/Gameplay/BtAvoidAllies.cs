/*
 * Declares the settings of an avoid-allies node, which are two FixVec2 distances, and a
 * per-character instance that holds one target uid.
 */
using CommonLib;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    [TagAttribute(12, "Avoid Allies", true)]
	public sealed class BtAvoidAllies : BtNodeData
	{
		[TagAttribute(1, null, true)]
		public CommonLib.FixVec2 additionalDetectionDistance;
		[TagAttribute(2, null, true)]
		public CommonLib.FixVec2 targetDistance;
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtAvoidAllies()
		{}
    } /* BtAvoidAllies */
    [TagAttribute(12, null, true)]
	public sealed class BtAvoidAlliesInstance : BtNodeInstanceBase< BeatThemAll.Gameplay.BtAvoidAllies,BeatThemAll.Gameplay.BtAvoidAlliesInstance>
	{
		[TagAttribute(1, null, true)]
		public uint targetUid;
		

		/// <summary>
		/// The reset leaves targetUid untouched, so a value set during one run is still present
		/// when the next run begins.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtAvoidAllies data)
					{
							}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtAvoidAlliesInstance()
		{}
    } /* BtAvoidAlliesInstance */
} /* BeatThemAll.Gameplay */
