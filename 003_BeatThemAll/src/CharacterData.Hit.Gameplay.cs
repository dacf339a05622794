using BeatThemAll.Gameplay;
using CommonLib;

namespace BeatThemAll
{
	public sealed partial class CharacterData
	{
		public sealed partial class Hit
		{
			/// <summary>What the hit does besides hurting.</summary>
			public enum SideEffectType
			{
				none,
				nextCombo,
			}

			/// <summary>How hard the hit pushes, against the thresholds objects react to (BallData.hitByForce).</summary>
			[Tag(69, extended: true)]
			public int force;
			/// <summary>Speed at contact, in the ground plane.</summary>
			[Tag(70, extended: true)]
			public Fix contactSpeed2d;
			[Tag(71, extended: true)]
			public AttackFlagEnum attackFlags;
			[Tag(72, extended: true)]
			public SideEffectType sideEffect;

			/// <summary>
			/// The arguments of this hit dealt by source at position: its damages, flags and forces.
			/// </summary>
			public AttackArgs_s MakeAttackArgs(PhysicalObjectBase source, FixVec3 position, int comboStep, uint hitterUid)
			{
				return new AttackArgs_s(source, CharacterAttackEnum.none, attackFlags, false, false, (int)damages, new FixVec3(horizontalForce, verticalForce, 0), position);
			}
		}
	}
}
