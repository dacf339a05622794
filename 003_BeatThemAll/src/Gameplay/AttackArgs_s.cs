using CommonLib;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// Which forces a hit pushes its target with: the level's own (walls, conveyors), or those of a
	/// throw.
	/// </summary>
	public enum ForcesApplierEnum
	{
		level,
		levelThrow,
		thrown,
	}

	/// <summary>
	/// Everything one hit does to the object it reaches: who hit, how hard, where, and which effects
	/// (stun, knock-back, blood, damage numbers, sounds) it may play.
	/// </summary>
	public struct AttackArgs_s
	{
		public PhysicalObjectBase attacker;
		public CharacterAttackEnum attack;
		public AttackFlagEnum attackFlags;
		public bool isBackAttack;
		public bool isGrabAttack;
		public int damages;
		public FixVec3 force;
		public FixVec3 position;

		public bool doStun;
		public bool doesKnockBack;
		public bool doesKnockDown;
		public bool doesVibrate;
		public bool mayDisplayBloodFx;
		public bool mayDisplayDamages;
		public bool shouldPlayNormalHitSound;
		public bool hasHitStop;
		public bool instantDeathAllow;
		public BloodStageEnum addBloodStage;
		public bool sendAffiliation;
		public ForcesApplierEnum level_forces_applier;

		public AttackArgs_s(PhysicalObjectBase attacker, CharacterAttackEnum attack, AttackFlagEnum attackFlags, bool isBackAttack, bool isGrabAttack, int damages, FixVec3 force, FixVec3 position)
		{
			this.attacker = attacker;
			this.attack = attack;
			this.attackFlags = attackFlags;
			this.isBackAttack = isBackAttack;
			this.isGrabAttack = isGrabAttack;
			this.damages = damages;
			this.force = force;
			this.position = position;
			doStun = true;
			doesKnockBack = true;
			doesKnockDown = false;
			doesVibrate = false;
			mayDisplayBloodFx = true;
			mayDisplayDamages = true;
			shouldPlayNormalHitSound = true;
			hasHitStop = true;
			instantDeathAllow = false;
			addBloodStage = BloodStageEnum.none;
			sendAffiliation = false;
			level_forces_applier = ForcesApplierEnum.level;
		}
	}
}
