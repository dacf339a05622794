/*
 * Holds the configuration for a weapon type and the runtime object for a weapon once it is thrown
 * or dropped. WeaponData groups tagged settings for throwing, bouncing, breaking, exploding,
 * transforming on hit and hitting, plus a static table of fallback weapon types. ThrownPickup
 * derives from PhysicalObjectBase and keeps its flight state in tagged fields. It also points back
 * to the PickupInstance it came from and merges its own bonus ids with that pickup's when buffs
 * are gathered into a dictionary.
 */
using CommonLib;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using static BeatThemAll.Gameplay.game;

namespace BeatThemAll.Gameplay
{
    public sealed class WeaponData 
	{
		/// <summary>
		/// This table is static and public, so all code shares one instance. Only baseballBat,
		/// metalPipe, woodenPlank and knife have entries; for any other type the indexer throws
		/// KeyNotFoundException and TryGetValue returns false. Entries may repeat: baseballBat
		/// lists woodenPlank three times out of five, so a uniform pick from that array gives
		/// woodenPlank 3 times in 5, and knife's array is bottle twice.
		/// </summary>
		public static System.Collections.Generic.Dictionary< BeatThemAll.Gameplay.WeaponTypeEnum,BeatThemAll.Gameplay.WeaponTypeEnum[]> fallbackListByType =  new()
	{ {
		BeatThemAll.Gameplay.WeaponTypeEnum.baseballBat, new BeatThemAll.Gameplay.WeaponTypeEnum[]
{
			BeatThemAll.Gameplay.WeaponTypeEnum.metalPipe,
			BeatThemAll.Gameplay.WeaponTypeEnum.woodenPlank,
			BeatThemAll.Gameplay.WeaponTypeEnum.woodenPlank,
			BeatThemAll.Gameplay.WeaponTypeEnum.woodenPlank,
			BeatThemAll.Gameplay.WeaponTypeEnum.frypan}  },  {
		BeatThemAll.Gameplay.WeaponTypeEnum.metalPipe, new BeatThemAll.Gameplay.WeaponTypeEnum[]
{
			BeatThemAll.Gameplay.WeaponTypeEnum.woodenPlank,
			BeatThemAll.Gameplay.WeaponTypeEnum.baseballBat,
			BeatThemAll.Gameplay.WeaponTypeEnum.frypan}  },  {
		BeatThemAll.Gameplay.WeaponTypeEnum.woodenPlank, new BeatThemAll.Gameplay.WeaponTypeEnum[]
{
			BeatThemAll.Gameplay.WeaponTypeEnum.metalPipe,
			BeatThemAll.Gameplay.WeaponTypeEnum.baseballBat,
			BeatThemAll.Gameplay.WeaponTypeEnum.frypan}  },  {
		BeatThemAll.Gameplay.WeaponTypeEnum.knife, new BeatThemAll.Gameplay.WeaponTypeEnum[]
{
			BeatThemAll.Gameplay.WeaponTypeEnum.bottle,
			BeatThemAll.Gameplay.WeaponTypeEnum.bottle}  },  };
        /// <summary>
        /// Tag numbers in this class are distinct but not in declaration order, and they skip 2 and
        /// 27; the highest in use is 44.
        /// </summary>
        [TagAttribute(1, null, true)]
		public BeatThemAll.Gameplay.WeaponTypeEnum type;
        [TagAttribute(3, null, true)]
		public CommonLib.Fix maxLife;
        [TagAttribute(4, null, true)]
		public bool rotateWhenThrown;
        /// <summary>
        /// This field is marked CanBeNull, as are breakFunction, transformOnHitToWeaponFunction and
        /// finalHit, so a weapon may lack it and callers must check for null first.
        /// </summary>
        [TagAttribute(5, null, true)]
		[CanBeNull]
		public BeatThemAll.CharacterData.Hit thrownHit;
        [TagAttribute(32, null, true)]
		[Tooltip("When the weapon is thrown or dropped.", false)]
		public CommonLib.Fix hitBoxHalfDepth;
        /// <summary>
        /// The throw settings are FixVec2 pairs for speed, offset, bounce speed and constant
        /// acceleration, with separate flags for gravity and rotation.
        /// </summary>
        [TagAttribute(6, null, true)]
		public CommonLib.FixVec2 throwSpeed;
        [TagAttribute(7, null, true)]
		public bool applyGravityWhenThrown;
        [TagAttribute(8, null, true)]
		public string displayName;
        [TagAttribute(9, null, true)]
		public CommonLib.FixVec2 throwOffset;
        [TagAttribute(10, null, true)]
		public int rotationFrameDuration;
        [TagAttribute(11, null, true)]
		public CommonLib.FixVec2 throwBounceSpeed;
        [TagAttribute(12, null, true)]
		public CommonLib.Fix throwBounceGravityMultiplier;
        /// <summary>
        /// Each AssetRef_s&lt;FeedbackData&gt; field names a feedback asset for one event: break,
        /// bounce, hit-destroy, proximity trigger, explosion and transform on hit.
        /// </summary>
        [TagAttribute(13, null, true)]
		public CommonLib.AssetRef_s<FeedbackData> breakFeedback;
        [TagAttribute(34, null, true)]
		[CanBeNull]
		public FunctionData breakFunction;
        [TagAttribute(14, null, true)]
		public CommonLib.AssetRef_s<FeedbackData> bounceFeedback;
        [TagAttribute(15, null, true)]
		public bool onlyThrow;
        [TagAttribute(16, null, true)]
		public CommonLib.AssetRef_s<DamageAreaData> hitDestroyDamageArea;
        [TagAttribute(25, null, true)]
		public CommonLib.AssetRef_s<FeedbackData> hitDestroyFeedback;
        [TagAttribute(17, null, true)]
		public bool throwInDroppedMode;
        /// <summary>
        /// explosionTimerDuration is an int count. It is grouped with the roll flag, the on-ground
        /// activation box, the proximity feedback, the projectile and the explosion feedback
        /// declared after it, although their tag numbers jump to 40 through 42 and then back to 19.
        /// </summary>
        [TagAttribute(18, null, true)]
		public int explosionTimerDuration;
        [TagAttribute(40, null, true)]
		public bool rollOnGroundWhenExplosionTimerActivated;
        [TagAttribute(41, null, true)]
		public CommonLib.FixVec2 onGroundExplosionTimerActivationBox;
        [TagAttribute(42, null, true)]
		public CommonLib.AssetRef_s<FeedbackData> onGroundProximityTriggeredFeedback;
        [TagAttribute(19, null, true)]
		public CommonLib.AssetRef_s<ProjectileData> explosionProjectile;
        [TagAttribute(26, null, true)]
		public CommonLib.AssetRef_s<FeedbackData> explosionFeedback;
        /// <summary>
        /// This references a PickupData asset rather than a WeaponData, together with its own
        /// feedback and an optional function.
        /// </summary>
        [TagAttribute(20, null, true)]
		public CommonLib.AssetRef_s<BeatThemAll.Gameplay.PickupData> transformOnHitToWeapon;
        [TagAttribute(21, null, true)]
		public CommonLib.AssetRef_s<FeedbackData> transformOnHitToWeaponFeedback;
        [TagAttribute(33, null, true)]
		[CanBeNull]
		public FunctionData transformOnHitToWeaponFunction;
        [TagAttribute(22, null, true)]
		public string playerHoldAudioEvent;
        /// <summary>
        /// hitArray is an array of Hit and can be empty; finalHit is a separate single Hit that may
        /// be null.
        /// </summary>
        [TagAttribute(23, null, true)]
		public BeatThemAll.CharacterData.Hit[] hitArray;
        [TagAttribute(24, null, true)]
		[CanBeNull]
		public BeatThemAll.CharacterData.Hit finalHit;
        [TagAttribute(28, null, true)]
		public bool passThrough;
        [TagAttribute(29, null, true)]
		public bool onlyHitDownAndBounce;
        [TagAttribute(30, null, true)]
		public bool animateWhileInHand;
        [TagAttribute(31, null, true)]
		public bool canBeDropped;
        [TagAttribute(35, null, true)]
		public bool destroyOnCollisionWithBackground;
        [TagAttribute(36, null, true)]
		public CommonLib.FixVec2 constantAcceleration;
        [TagAttribute(37, null, true)]
		public bool destroyWhenNoLife;
        [TagAttribute(38, null, true)]
		public bool slidesAgainstBackground;
        [TagAttribute(39, null, true)]
		public int applyBonusId;
        [TagAttribute(43, null, true)]
		public bool slideOnGroundWithoutDeceleration;
        [TagAttribute(44, null, true)]
		public bool canBeCaughtInAir;
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public WeaponData()
		{}
    } /* WeaponData */
    /// <summary>
    /// Tagged fields hold the flight state: the dropped and voluntaryDrop flags, a list of uint hit
    /// records, timers, a gravity multiplier, the controlled step, speed and acceleration, and the
    /// friendly-fire and slide flags.
    /// </summary>
    [TagAttribute(8, null, true)]
	public sealed class ThrownPickup : PhysicalObjectBase
	{
		[TagAttribute(2, null, true)]
		public bool dropped;
		[TagAttribute(3, null, true)]
		public System.Collections.Generic.List< uint> hitObjectList;
		[TagAttribute(4, null, true)]
		public int rotationTimer;
		[TagAttribute(5, null, true)]
		public CommonLib.Fix gravityMultiplier;
		[TagAttribute(6, null, true)]
		public int controlledStep;
		[TagAttribute(9, null, true)]
		public CommonLib.Fix controlledSpeed;
		[TagAttribute(10, null, true)]
		public CommonLib.Fix controlledAcceleration;
		[TagAttribute(7, null, true)]
		public bool friendlyFire;
		[TagAttribute(8, null, true)]
		public int existingTimer;
		[TagAttribute(11, null, true)]
		public bool slideOnGroundStateActive;
		[TagAttribute(12, null, true)]
		public bool voluntaryDrop;
		/// <summary>
		/// The pickup that the thrown weapon was. RollOnGround, CanBeCaught and HitBox are get-only
		/// auto-properties: they can be assigned only in a constructor or an initializer.
		/// </summary>
		public BeatThemAll.Gameplay.PickupInstance Pickup
		{ [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
get; set; }
		
		public bool RollOnGround
		{ [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
get; }
		
		/// <summary>
		/// MaxLife, HurtBox and DisplayName are also get-only overrides, so they too take their
		/// values only during construction.
		/// </summary>
		public sealed override CommonLib.Fix MaxLife
		{ [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
get; }
		
		public sealed override CommonLib.FixBoundingBox3d_s HurtBox
		{ [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
get; }
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bounce( CommonLib.Fix factor)
					{
										}
		
		public bool CanBeCaught
		{ [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
get; }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void character_drop( Character character,  bool voluntary = false)
					{
							}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override void update()
					{
						}
		
		public CommonLib.FixBoundingBox3d_s HitBox
		{ [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
get; }
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void play_transform_on_hit_to_weapon( BeatThemAll.Gameplay.PickupInstance pickup)
					{
											}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override void update_hits()
					{
						}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override void draw( RenderStyleEnum renderStyle = RenderStyleEnum.normal,  bool option = false)
					{
												}
		
		public sealed override string DisplayName
		{ [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
get; }
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override void setup_wwise_before_post_event()
					{
						}
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_add_more_buffs_to_dynamic_list( System.Collections.Generic.List< int> buffList)
					{
																		}
		

		/// <summary>
		/// Adds count for each bonus id found in this object's dynamicBonusIdList and in the source
		/// pickup's list. The source is the pickup argument or, when that is null, Pickup. An id
		/// that appears in both lists, or twice in one, is counted each time: own [5], pickup [5,
		/// 7] and count 1 on an empty dictionary give {5: 2, 7: 1}.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override void internal_add_more_buffs_to_dictionary( System.Collections.Generic.Dictionary< int,int> buffDictionary,  SurvivalBuffEnum buff,  bool flag = false,  int count = 1,  BeatThemAll.Gameplay.PickupInstance pickup = null)
					{
						// The thrown weapon passes on its own buffs and those of the pickup it was,
						// each counted count times.
						var sourcePickup = pickup ?? this.Pickup;
						// The source pickup's list becomes null when there is no source pickup,
						// and the next check skips it.
						foreach (var idList in new[] { this.dynamicBonusIdList, sourcePickup?.dynamicBonusIdList })
						{
							if (idList == null)
								continue;
							// GetValueOrDefault supplies 0 for a missing id, so a count of 0 still
							// inserts every listed id with the value 0.
							foreach (var id in idList)
								buffDictionary[id] = buffDictionary.GetValueOrDefault(id) + count;
						}
					}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
public ThrownPickup()
		{}
    } /* ThrownPickup */
} /* BeatThemAll.Gameplay */
