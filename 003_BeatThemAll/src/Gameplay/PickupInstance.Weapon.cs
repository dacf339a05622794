using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	public sealed partial class PickupInstance
	{
		public uint uid;
		public ViewLayerEnum view_layer;
		/// <summary>What put the pickup in the level (a spawner, a drop...).</summary>
		public GameEventTypeEnum game_event_type;
		public bool drop_instantly_on_ground;
		public bool enable_launch_and_explode_feature;
		/// <summary>Where a launched pickup was spawned from.</summary>
		public FixVec3 spawnPos;
		/// <summary>Weapon and life given by a bonus, in place of the asset's weapon.</summary>
		public DynamicWeaponData dynamicData;

		/// <summary>A pickup is its own sprite.</summary>
		public AnimatedSprite sprite => this;
	}

	/// <summary>A weapon handed out by a bonus, with the life it comes with.</summary>
	public sealed class DynamicWeaponData
	{
		public WeaponDataRef_s weaponDataRef;
		public Fix life;
	}

	/// <summary>
	/// A weapon by its registry id (Sorcery.Weapons); the default, id 0, is no weapon.
	/// </summary>
	public struct WeaponDataRef_s
	{
		public int id;

		public WeaponDataRef_s(int id) => this.id = id;

		public WeaponData weapon => Sorcery.Weapons.GunData[id];

		/// <summary>A weapon with a life of its own wears down; the others break on their first use.</summary>
		public bool MustBeFancy => weapon != null && weapon.maxLife > 0;

		/// <summary>The weapon as a creature: its life is the weapon's max life.</summary>
		public WeaponCreature_s creature => new WeaponCreature_s { life = weapon != null ? weapon.maxLife : 0 };

		public struct WeaponCreature_s
		{
			public Fix life;
		}
	}

	public static class WeaponDataExtensions
	{
		extension(WeaponData weapon)
		{
			public WeaponDataRef_s weaponDataRef => new WeaponDataRef_s(Sorcery.Weapons.id_of(weapon));

			/// <summary>Life a new weapon of this kind starts with.</summary>
			public Fix life => weapon.maxLife;
		}
	}

	/// <summary>
	/// Registry of the weapons in play. Ids start at 1; 0 is no weapon.
	/// </summary>
	public static class Sorcery
	{
		public static class Weapons
		{
			static readonly List<WeaponData> _weapons = new List<WeaponData>();

			public static WeaponData Shield;
			public static WeaponData BigShield;

			public static readonly WeaponTable_s GunData = new WeaponTable_s();

			public sealed class WeaponTable_s
			{
				public WeaponData this[int id] => id > 0 && id <= _weapons.Count ? _weapons[id - 1] : null;
			}

			/// <summary>Id of the weapon, registering it the first time; 0 for none.</summary>
			public static int id_of(WeaponData weapon)
			{
				if (weapon == null)
				{
					return 0;
				}
				var index = _weapons.IndexOf(weapon);
				if (index < 0)
				{
					index = _weapons.Count;
					_weapons.Add(weapon);
				}
				return index + 1;
			}
		}
	}

	/// <summary>The weapon a character holds.</summary>
	public sealed class WeaponInHand
	{
		public WeaponDataRef_s weaponDataRef;
		public Fix life;

		public void initFromBonusPickup(DynamicWeaponData dynamicData)
		{
			if (dynamicData != null)
			{
				weaponDataRef = dynamicData.weaponDataRef;
				life = dynamicData.life;
			}
		}
	}

	/// <summary>How a held weapon is used up: decay timer, uses left, parrying.</summary>
	public sealed class WeaponControl
	{
		public bool active;
		public Fix decay;
		public bool touch_weapon;
		public bool limited_use_left;
		public Fix limited_use_timer;
		public int parrying_abilities;
		public Fix uses_left;
	}

	/// <summary>Hits counted by the timed combo running.</summary>
	public sealed class TimedComboData
	{
		public int hitCount;
	}

	/// <summary>Which steps of a bonus attack end a combo step.</summary>
	public sealed class AttackBonusData
	{
		public bool[] stepEnd;
	}

	/// <summary>
	/// A character's combat state: weapon in hand and its control, current attack and combo counts.
	/// </summary>
	public sealed class CharacterCombatState
	{
		public WeaponInHand weaponInHandRef = new WeaponInHand();
		public Fix weaponInHandLifeInitValue;
		public WeaponControl weaponControl = new WeaponControl();
		public int curAttackComboStep;
		public AttackBonusData curAttackBonus;
		public TimedComboData attackComboCounter;
		public int curAttackHitCountForCombo;

		public Fix weaponInHandLife => weaponInHandRef.life;
	}

	public static class CharacterCombatExtensions
	{
		static readonly ConditionalWeakTable<Character, CharacterCombatState> _states = new ConditionalWeakTable<Character, CharacterCombatState>();

		public sealed class Playable_s
		{
			public Typedef_s inner_playable_typedef;
			public Playable_s PersonalParameter => this;
		}

		public sealed class Typedef_s
		{
			/// <summary>Character asset path without its extension, e.g. "characters/asn".</summary>
			public string nativeName;
		}

		extension(Character character)
		{
			public CharacterCombatState CharacterState => _states.GetValue(character, _ => new CharacterCombatState());

			/// <summary>Drops the weapon in hand.</summary>
			public void disarm()
			{
				var state = character.CharacterState;
				state.weaponInHandRef = new WeaponInHand();
				state.weaponControl = new WeaponControl();
			}

			public void start_weapon_control() => character.CharacterState.weaponControl.active = true;

			public void play_feedback(AssetRef_s<FeedbackData> feedbackRef) => character.sprite.add_feedback(ref feedbackRef);

			public Playable_s playable
			{
				get
				{
					var path = character.dataRef.path;
					return new Playable_s
					{
						inner_playable_typedef = path == null ? null : new Typedef_s { nativeName = System.IO.Path.ChangeExtension(path, null).Replace('\\', '/') },
					};
				}
			}

			/// <summary>Plays an animation; false when the sprite has no such animation.</summary>
			public bool play(int animationId)
			{
				var data = character.sprite.Data;
				if (data == null || animationId < 0 || animationId >= data.animationArray.Length)
				{
					return false;
				}
				character.sprite.set_animation(animationId);
				return true;
			}

			/// <summary>
			/// Damage the character deals with its own strength: 1 bare-handed, 0 with a weapon in hand.
			/// </summary>
			public Fix TotalStrengthDamage => character.CharacterState.weaponInHandRef.weaponDataRef.weapon == null ? 1 : 0;

			/// <summary>The animation a character goes back to at the end of a sequence.</summary>
			public int defaultAnimationApplyFromEndOfSeqId => 0;
		}
	}
}
