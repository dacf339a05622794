/*
 * Declares a jump-or-move-to node. Its settings bound the distance to the destination, choose
 * between walking and jumping, restrict which candidate indices are valid and pick how candidates
 * are sorted. The instance keeps a step, the chosen position and the chosen index. It also has two
 * thread-static lists and a fixed table of the four outside-frame corner spawn locations.
 */
using CommonLib;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    [TagAttribute(27, "jump or move to", true)]
	public sealed class BtJumpTo : BtNodeData
	{
		[TagAttribute(1, null, true)]
		public CommonLib.Fix maxHorizontalSpeed;
		[TagAttribute(2, null, true)]
		public CommonLib.FixVec2 minDistance;
		[TagAttribute(3, null, true)]
		public CommonLib.FixVec2 maxDistance;
		[TagAttribute(4, null, true)]
		public bool invincible;
		[TagAttribute(5, null, true)]
		public CommonLib.AssetRef_s<FeedbackData> feedbackRef;
		[TagAttribute(6, null, true)]
		[Tooltip("If > 0, walk instead of jump.", false)]
		public CommonLib.Fix walkSpeedFactor;
		[TagAttribute(7, null, true)]
		public bool alignDepthWithTarget;
		[TagAttribute(13, null, true)]
		public CommonLib.Fix minXDistanceFromScreenSide;
		[TagAttribute(8, null, true)]
		public int[] validIndexArray;
		[TagAttribute(9, null, true)]
		public CommonLib.FixVec2 forbidenZoneAroundTarget;
		[TagAttribute(10, null, true)]
		public bool useScreensCornersInsteadOfAiPositions;
		[TagAttribute(11, null, true)]
		public int invalidateTargetForOtherAiDuration;
		[TagAttribute(12, null, true)]
		public BeatThemAll.Gameplay.BtJumpTo.MethodEnum sortingMethod;
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtJumpTo()
		{}
        /// <summary>
        /// There are five sorting choices; random is the first member and therefore the default
        /// value of sortingMethod.
        /// </summary>
        public enum MethodEnum
{
    random,
    clothestX,
    farthestX,
    clothestY,
    farthestY,
} /* MethodEnum */

    } /* BtJumpTo */
    [TagAttribute(27, null, true)]
	public sealed class BtJumpToInstance : BtNodeInstanceBase< BeatThemAll.Gameplay.BtJumpTo,BeatThemAll.Gameplay.BtJumpToInstance>
	{
		[TagAttribute(1, null, true)]
		public int step;
		[TagAttribute(2, null, true)]
		public CommonLib.FixVec2 targetPosition;
		[TagAttribute(3, null, true)]
		public int targetIndex;
		/// <summary>
		/// This field is ThreadStatic with no initializer. Each thread sees its own list, which is
		/// null until assigned and shared by every BtJumpToInstance on that thread. Unlike the
		/// per-instance fields, it carries no TagAttribute.
		/// </summary>
		[System.ThreadStatic]
		private static System.Collections.Generic.List< int> indexList;
		[System.ThreadStatic]
		private static System.Collections.Generic.List< CommonLib.FixVec2> positionList;
		/// <summary>
		/// Lists the four corners outside the frame in the order top-left, top-right, bottom-left,
		/// bottom-right; the array is static, so all instances share it.
		/// </summary>
		static game.SpawnLocationEnum[] spawnLocationArray= new game.SpawnLocationEnum[]
{
			game.SpawnLocationEnum.OutsideTopLeftFrame,
			game.SpawnLocationEnum.OutsideTopRightFrame,
			game.SpawnLocationEnum.OutsideBottomLeftFrame,
			game.SpawnLocationEnum.OutsideBottomRightFrame}  /* spawnLocationArray */
;
		

		/// <summary>
		/// Only step is reset; targetPosition and targetIndex keep the values from the previous
		/// run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_reset( BeatThemAll.Gameplay.BtJumpTo data)
					{
			this.step = 0;
							}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public BtJumpToInstance()
		{}
    } /* BtJumpToInstance */
} /* BeatThemAll.Gameplay */
