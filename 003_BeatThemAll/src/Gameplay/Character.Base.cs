/*
 * Holds the per-character state that the serializer persists. Each persisted field carries a Tag
 * number, and the class carries ProtoRoot and Tag. Read-only views derive their values from the
 * data asset behind dataRef and from the controller's runtime type. Other parts of the class count
 * the frame timers down, and the hurt-box fields and hit bookkeeping feed the hit and damage
 * checks. The underscore-prefixed fields carry no Tag and hold working values such as the current
 * hit index and hit box.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll.Gameplay
{
    [ProtoRoot(false)]
    [Tag(5)]
    public unsafe sealed partial class Character : PhysicalObjectBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void draw(RenderStyleEnum style, bool noTinting = false)
        {
            base.draw(style, noTinting);
        }

        /// <summary>
        /// Every data-based view in the class reads through dataRef, including Scale, MaxLife,
        /// StanceData and the hit properties, so dataRef must be assigned before any of them is
        /// used.
        /// </summary>
        public CharacterData Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => dataRef.Get();
        }

        /// <summary>
        /// The data scale is multiplied by the scale of the charset modifier that dataRef points
        /// to. For example, a data scale of 2 with a modifier scale of 0.5 yields 1.
        /// </summary>
        public sealed override FixVec2 Scale
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Data.scale * dataRef.CharsetModifierRef.Get().scale;
        }

        public Fix Stamina
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public Fix Fury
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Player, enemy and spectator are told apart only by the controller's runtime type. With a
        /// null controller, all three report false.
        /// </summary>
        public bool IsPlayer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => controller is PlayerCharacterController;
        }

        public bool IsEnemy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => controller is AiCharacterController;
        }

        public bool IsSpectator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => controller is SpectatorController;
        }

        [Tag(5)]
        public AssetRef_s<CharacterData> dataRef;
        [Tag(10)]
        public AssetRef_s<SpriteData> portraitOverride;
        [Tag(2)]
        public List<uint> grabbedCharacterUidList;
        [Tag(3)]
        public CharacterController controller;
        [Tag(4)]
        public CharacterState state;
        [Tag(6)]
        public int bodyHitCounter;
        [Tag(7)]
        public int bodyHitTeamId;
        [Tag(30)]
        public int bodyHitPlayerId;
        [Tag(8)]
        public CharacterData.Hit bodyHitHitData;
        [Tag(9)]
        public Fix frictionCoef;
        [Tag(13)]
        public int currentMoveId;
        /// <summary>
        /// Holds the uids of bodies already struck by the current move. update_move_hit skips these
        /// uids, so one move lands at most once per target, and clear_hit_info empties the list for
        /// the next move.
        /// </summary>
        [Tag(18)]
        public List<uint> hitObjectUidList;
        [Tag(19)]
        public PickupInstance heldPickup;
        [Tag(20)]
        public int bounceCounter;
        [Tag(21)]
        public int slamCounter;
        [Tag(26)]
        public bool quickRecoverDeactivated;
        [Tag(112)]
        public int noQuickRecoverCounter;
        [Tag(22)]
        public bool[] aiTokenArray;
        [Tag(23)]
        public bool moveHasHitNotBlocked;
        [Tag(24)]
        public bool moveHasHit;
        [Tag(25)]
        public int spawnerId;
        [Tag(29)]
        public Fix fury;
        [Tag(27)]
        public int touchGroundHitTeamId;
        [Tag(31)]
        public int touchGroundHitPlayerId;
        [Tag(28)]
        public CharacterData.Hit touchGroundHitHitData;
        [Tag(90)]
        public bool isSpawnInvincible;
        [Tag(106)]
        public bool hasEnteredTheScreenOnce;
        [Tag(33)]
        public Fix gravityCoef;
        [Tag(35)]
        public int wallBounceHitTeamId;
        [Tag(36)]
        public int wallBounceHitPlayerId;
        [Tag(44)]
        public uint wallBounceHitPhysicalObjectUid;
        [Tag(37)]
        public CharacterData.WallBounce_s wallBounce;
        [Tag(113)]
        public int wallBounceCounter;
        /// <summary>
        /// IsScriptedInvincible and CollidesWithBackground both read this mode, so changing it
        /// changes both invulnerability and background collision.
        /// </summary>
        [Tag(38)]
        public Character.UndergroundModeEnum undergroundMode;
        [Tag(39)]
        public Character.SpawnRenderingEnum spawnRendering;
        [Tag(41)]
        public Fix stamina;
        [Tag(43)]
        public int updateSkipCounter;
        [Tag(91)]
        public byte stanceId;
        [Tag(93)]
        public bool isScriptControlled;
        [Tag(97)]
        public Fix toxicSlowdownAmount;
        [Tag(95)]
        public int afterParryMoveId;
        [Tag(92)]
        public int timelineId;
        [Tag(81)]
        public Character.ParryStateEnum parryState;
        [Tag(83)]
        public List<int> hitIdThatConnectedList;
        [Tag(100)]
        public Fix accumulatedToxicDamageForPoints;
        [Tag(101)]
        public bool invincibleToProjectiles;
        [Tag(105)]
        public bool didHitOnGroundOnce;
        [Tag(110)]
        public int holeWithFunctionId;
        [Tag(114)]
        public int playerIdThatHitMeLast;
        [Tag(118)]
        public Fix buffFireDamageMultiplier;
        [Tag(128)]
        public int buffFireSourceTeamId;
        [Tag(102)]
        public Fix staminaRegenSpeedMultiplier;
        [Tag(120)]
        public bool[] eventTriggeredArray;
        [Tag(121)]
        public int spawnedByPlayerId;
        [Tag(123)]
        public int jumpCount;
        /// <summary>
        /// These frame counters mark an effect as active while positive. update_state lowers hit
        /// stun, all five invincibility timers, super armor, untargettable, both grab timers and
        /// stamina broken by one per frame, stopping at zero. receive_hit overwrites hitStunTimer.
        /// </summary>
        [Tag(65)]
        public int hitStunTimer;
        [Tag(32)]
        public int invincibleTimer;
        [Tag(130)]
        public int ultraInvincibleTimer;
        [Tag(122)]
        public int specialContinualInvincibleTimer;
        [Tag(99)]
        public int respawnInvincibleTimer;
        [Tag(103)]
        public int superArmorTimer;
        [Tag(96)]
        public int untargettableTimer;
        [Tag(40)]
        public int canNotGrabTimer;
        [Tag(109)]
        public int canNotBeGrabbedTimer;
        [Tag(75)]
        public int canNotMoveInJumpTimer;
        [Tag(98)]
        public int autoDestructTimer;
        [Tag(94)]
        public int toxicSlowdownTimer;
        [Tag(117)]
        public int toxicByBuffTimer;
        [Tag(42)]
        public int staminaTimer;
        [Tag(82)]
        public int staminaBrokenTimer;
        /// <summary>
        /// Unlike the other timers, this one is a float. CanBeControlled treats any positive value
        /// as blocking control.
        /// </summary>
        [Tag(87)]
        public float sleepOnGroundTimer;
        [Tag(58)]
        public int DamageTakenForCounterResetTimer;
        /// <summary>
        /// TimeForAirRecover exposes this value. IsTargettable requires it to be exactly zero, so a
        /// negative value also leaves the character untargettable.
        /// </summary>
        [Tag(69)]
        public int AirRecoverTimer;
        [Tag(70)]
        public int autoAirRecoverTimer;
        [Tag(72)]
        public int TimeHitInAirSinceRelaunch;
        [Tag(107)]
        public int moveAwayFromDepthTimer;
        [Tag(108)]
        public int moveAwayFromDepthDeactivatedTimer;
        [Tag(116)]
        public int accumulatedGrabbedTime;
        [Tag(119)]
        public int spawnStaticInvincibleTimer;
        [Tag(124)]
        public int immuneToHazardsContinuousHitsTimer;
        [Tag(125)]
        public int respawnAfterFallInHoleTimer;
        [Tag(126)]
        public int buffFireTimer;
        [Tag(127)]
        public int canNotDropPickupTimer;
        [Tag(46)]
        public bool IsSmallJump;
        [Tag(47)]
        public bool Collidable;
        [Tag(48)]
        public bool NeverCollidable;
        [Tag(49)]
        public bool CanCounter;
        [Tag(50)]
        public int TakenHitCounter;
        [Tag(51)]
        public int TakenHitInGuardCounter;
        [Tag(52)]
        public bool LastHitReceivedWasFuryHit;
        [Tag(53)]
        public bool LastHitReceivedWasInGuard;
        /// <summary>
        /// Exposed read-only through DamagesForCounter.
        /// </summary>
        [Tag(56)]
        public float DamageTakenForCounter;
        /// <summary>
        /// update_hurt_box fills this from the sprite's main hurt box, and the HurtBox override
        /// returns it. Other bodies therefore test against the value from the last refresh.
        /// </summary>
        [Tag(60)]
        public FixBoundingBox3d_s hurtBox;
        [Tag(61)]
        public Fix hurtBoxLeft;
        [Tag(62)]
        public Fix hurtBoxRight;
        [Tag(63)]
        public Fix hurtBoxHeight;
        [Tag(64)]
        public Fix hurtBoxOffsetY;
        [Tag(66)]
        public bool IsSpecialLongHitStop;
        [Tag(67)]
        public int BeenGroundHitCount;
        [Tag(71)]
        public bool HasBeenHitInAirKO;
        [Tag(73)]
        public bool doNotIncreaseTimeHitInAirSinceRelaunch;
        [Tag(74)]
        public int AirLightHitCount;
        [Tag(78)]
        public bool IsInExtraDamageModeAfterParry;
        [Tag(79)]
        public bool IsGuardCrush;
        [Tag(84)]
        public bool IsTradeHitOrParry;
        [Tag(85)]
        public Fix StickYAtMoveStart;
        [Tag(86)]
        public uint lastTouchEnemyLinkUid;
        [Tag(111)]
        public Fix overrideMaxLife;
        [Tag(115)]
        public uint lastHitReceivedSourceUid;
        [Tag(129)]
        public bool hasJustRecovered;
        public int _index;
        /// <summary>
        /// Index into the current move's hitArray, read by CurrentHit and NextHit.
        /// pre_update_move_hit and clear_hit_info set it back to 0.
        /// </summary>
        private int _hitId;
        /// <summary>
        /// Hit box as offsets from the character's position. pre_update_move_hit rebuilds it and
        /// update_move_hit consumes it. A zero box means no active hit in this frame.
        /// </summary>
        private FixBoundingBox3d_s _hitBox;
        public List<PhysicalObjectBase> _objectHitThisFrameList;
        public List<Character> _characterThatParriedSelfThisFrameList;
        public int _throwHitId;
        public FixVec2 _autoGotoPosition;
        public Fix _autoGotoDirection;
        public Fix _autoGotoJumpMinDistance;
        public AssetRef_s<CharacterData> _replaceCharacter;
        public Fix _toxicDamageTaken;
        public float DamagesForCounter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => DamageTakenForCounter;
        }

        public int TimeForAirRecover
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => AirRecoverTimer;
        }

        /// <summary>
        /// The value kept in parryState.
        /// </summary>
        public enum ParryStateEnum : int
        {
            None = 0,
            Parry = 1,
            HasParried = 2,
        }

        [Obsolete]
        public enum Plane : int
        {
            Front = 0,
            Middle = 1,
            Back = 2,
            Back2 = 3,
            Back3 = 4,
        }

        public enum SpawnRenderingEnum : int
        {
            none = 0,
            behindBackground = 1,
        }

        /// <summary>
        /// In none and falling, the character collides with the background. spawning and falling
        /// count as scripted invincibility. scriptedFalling counts as neither.
        /// </summary>
        public enum UndergroundModeEnum : int
        {
            none = 0,
            spawning = 1,
            falling = 2,
            scriptedFalling = 3,
        }
    }
}
