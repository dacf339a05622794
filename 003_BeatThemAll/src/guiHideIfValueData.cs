// ///////////////////////////////////////////////////////////////////
// This file has been generated automatically.
// Any change you do here will be lost so DON'T DO THAT
// ///////////////////////////////////////////////////////////////////

#pragma warning disable 1591
#pragma warning disable 108
using CommonLib;
using CommonLib.Utils;
using CommonLib.Curve;
using System;
using BeatThemAll;
using BeatThemAll.Gameplay;

namespace BeatThemAll
{
	//Tag:73
	[Tag(73, @"hide if value", true)]
	public sealed partial class GuiHideIfValueData : global::BeatThemAll.GuiComponentData
	{
		/// <summary>
		/// All entries must pass for the hide to happen. For example, with two entries "A under 10"
		/// and "B equals 1", A = 5 and B = 1 hides the node, but A = 5 and B = 2 does not.
		/// </summary>
		[Tag(4, @"Conditions", true)]
		[Tooltip(@"Must satisfy ALL conditions to hide.
If you want a 'OR' use many with each their own list of single conditions.")]
		public global::BeatThemAll.GuiHideIfValueData.Condition[] conditionArray;
		public sealed partial class Condition
		{
			/// <summary>
			/// The value this enum selects is tested against the float value2, using the condition
			/// chosen below.
			/// </summary>
			[Tag(1, null, true)]
			[Enum(true)]
			public GuiValueEnum value1;
			[Tag(2, null, true)]
			public global::BeatThemAll.GuiHideIfValueData.ConditionEnum condition;
			[Tag(3, null, true)]
			public float value2;
		}

		/// <summary>
		/// count is 6, which equals the number of tests declared before it (0 to 5).
		/// </summary>
		public enum ConditionEnum
		{
			equals = 0,
			over = 1,
			under = 2,
			overOrEquals = 3,
			underOrEquals = 4,
			notEquals = 5,
			count = 6
		}
	}
}
