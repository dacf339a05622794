/*
 * Declares a node that plays a move chosen by name, with flags for looping, detector checks,
 * counting a jump as a move, the basic aggressiveness rules and waiting for stand or walk. Its
 * instance tracks only a step counter, which the reset returns to zero.
 */
using CommonLib;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    [TagAttribute(18, null, true)]
	public sealed class BtDoMove : BtNodeData, CommonLib.INamed
	{
		[TagAttribute(1, "move name", true)]
		public string moveName;
		[TagAttribute(2, null, true)]
		public bool loop;
		[TagAttribute(3, null, true)]
		public bool checkDetector;
		[TagAttribute(4, null, true)]
		public bool jumpIsConsideredMove;
		[TooltipAttribute("do not infinite the player or attack her when she is ko", false)]
		[TagAttribute(5, null, true)]
		public bool checkBasicAiAgressivityRules;
		[TagAttribute(6, null, true)]
		public bool waitForStandWalk;
		
		/// <summary>
		/// Name is a get-only auto-property, separate from the moveName field, so it can be given a
		/// value only in a constructor or an initializer.
		/// </summary>
		public string Name
		{ [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
get; }
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtDoMove()
		{}
    } /* BtDoMove */
    [TagAttribute(18, null, true)]
	public sealed class BtDoMoveInstance : BtNodeInstanceBase< BeatThemAll.Gameplay.BtDoMove,BeatThemAll.Gameplay.BtDoMoveInstance>
	{
		[TagAttribute(1, null, true)]
		public int step;
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtDoMove data)
					{
			this.step = 0;
							}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtDoMoveInstance()
		{}
    } /* BtDoMoveInstance */
} /* BeatThemAll.Gameplay */
