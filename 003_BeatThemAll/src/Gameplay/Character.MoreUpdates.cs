/*
 * Builds a character and runs its frame logic: update_state counts the status timers down, then
 * lets the controller and the state machine act. Move hits work in two steps that share _hitBox
 * and _hitId. pre_update_move_hit derives the active hit box from the sprite's current animation
 * frame. update_move_hit then tests that box against the other bodies' hurt boxes and calls
 * receive_hit on each body it touches, recording the body in hitObjectUidList. clear_hit_info must
 * run between moves so that earlier targets can be hit again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BeatThemAll.MetaGame;
using CommonLib;
using Foundation;

namespace BeatThemAll.Gameplay
{
    public unsafe sealed partial class Character : PhysicalObjectBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Character()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void setup_wwise_before_post_event()
        {
        }

        /// <summary>
        /// With the default player value of Constants.noPlayerId, the character gets an AI
        /// controller; any other value gives a player controller. Both the controller and the
        /// starting StandWalk state are given this character as their Character.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Character(ref AssetRef_s<CharacterData> characterRef, int team, FixVec3 startPosition, int player = Constants.noPlayerId, byte stance = 0, int i = -1, MetaGameConfigData.AlternateSkin j = null)
        {
            // Data, team, position, player (noPlayerId for an AI) and stance; full life.
            dataRef = characterRef;
            teamId = team;
            playerId = player;
            stanceId = stance;
            // Data reads dataRef, so this line and the MaxLife read passed to life_init work only
            // because dataRef is assigned first.
            sprite.dataRef = Data.spriteDataRef;
            init_position(startPosition);
            controller = player == Constants.noPlayerId ? new AiCharacterController { Character = this } : new PlayerCharacterController { Character = this };
            state = new StandWalk { Character = this };
            life_init(MaxLife);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void reset_common_values()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TryRevive()
        {
        }

        public bool IsOnFloor
        {
            // stanceId is a byte, so the stanceId > 0 test means stance 0 never counts as on the
            // floor and skips the StanceData lookup.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => stanceId > 0 && StanceData.on_floor;
        }

        public bool IsBeingComboed
        {
            // True while either the bleeding timer or the bleeding value is still positive.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => LifeBleedingTimer > 0 || LifeBleedingValue > 0;
        }

        public bool IsInVariousHitStun
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => hitStunTimer > 0 || staminaBrokenTimer > 0;
        }

        public bool StateIsControllable
        {
            // Relies on the numeric order of ProcessState: only values above WAKEUP count, and a
            // dead character never does.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ProcessState > ProcessState.WAKEUP && !Dead;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void decrease_damage_taken_for_counter()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void reset_frame_state()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void update_state_outside_multi_update()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void update_state()
        {
            // The status timers count down one per frame, to zero.
            if (hitStunTimer > 0) hitStunTimer--;
            // Every timer here stops at zero, and a negative value is left as it is.
            if (invincibleTimer > 0) invincibleTimer--;
            if (doubleInvincibleTimer > 0) doubleInvincibleTimer--;
            if (ultraInvincibleTimer > 0) ultraInvincibleTimer--;
            if (specialContinualInvincibleTimer > 0) specialContinualInvincibleTimer--;
            if (respawnInvincibleTimer > 0) respawnInvincibleTimer--;
            if (spawnStaticInvincibleTimer > 0) spawnStaticInvincibleTimer--;
            if (superArmorTimer > 0) superArmorTimer--;
            if (untargettableTimer > 0) untargettableTimer--;
            if (canNotGrabTimer > 0) canNotGrabTimer--;
            if (canNotBeGrabbedTimer > 0) canNotBeGrabbedTimer--;
            if (staminaBrokenTimer > 0) staminaBrokenTimer--;

            // The AI decides, then the state machine plays the frame.
            (controller as AiCharacterController)?.update();
            (controller as PlayerCharacterController)?.update();
            // The state updates after the timers. A hitStunTimer of 1 at the start of the frame is
            // therefore already 0 when the controllers and the state read it. A null state is
            // skipped.
            state?.Update();
        }

        /// <summary>
        /// With no sprite data, the hurt box is zero. Otherwise it spans z from -HurtBoxHalfDepth
        /// to +HurtBoxHalfDepth, so a depth value of 4 gives a box 8 deep.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void update_hurt_box()
        {
            // The sprite's hurt box around the character, HurtBoxHalfDepth deep on each side.
            hurtBox = sprite.Data != null ? new FixBoundingBox3d_s(sprite.Data.MainHurtBox, -HurtBoxHalfDepth, HurtBoxHalfDepth) : FixBoundingBox3d_s.zero;
        }

        public bool IsKOInAir
        {
            // True only for the two air death moves of the move table.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => currentMoveId == Data.move_table.move_die_air_id
            || currentMoveId == Data.move_table.move_die_air_heavy_id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void force_move(string a)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void apply_body_hit_to_physical_object(PhysicalObjectBase a)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void update_body_hit_and_wall_bounce()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void pre_update_move_hit()
        {
            // On the move's active frames, the hit box of the animation's current frame, turned
            // to the side the character faces; none otherwise.
            _hitBox = FixBoundingBox3d_s.zero;
            _hitId = 0;
            // Only the StandMove state produces a hit box. Every other state leaves the zero box,
            // which update_move_hit treats as no hit.
            if (state is not StandMove || sprite.Data == null)
            {
                return;
            }
            // A null boxArray is treated as empty. The loop does not stop at a match, so when
            // several hit boxes are active on one frame, the last one in the array is used.
            foreach (var box in sprite.Data.animationArray[sprite.animationId].boxArray ?? System.Array.Empty<AnimatedSpriteData.Box_s>())
            {
                var frame = sprite.DisplayedFrame;
                // The window is inclusive at both ends: a box with time 3 and duration 2 is active
                // on frames 3, 4 and 5.
                if (box.type == CollisionBoxEnum.hit && frame >= box.time && frame <= box.time + box.duration)
                {
                    var b = box.box * Fix.One;
                    if (Direction < 0)
                    {
                        // Facing left mirrors the box across the character's x and swaps min and
                        // max so min stays below max. For example, x from 10 to 30 becomes -30 to
                        // -10.
                        b = new FixBoundingBox2d_s(-b.max.x, b.min.y, -b.min.x, b.max.y);
                    }
                    // The depth comes from HurtBoxHalfDepth, the same as for the hurt box, so a
                    // character's hit and hurt boxes span the same z range.
                    _hitBox = new FixBoundingBox3d_s(b, -HurtBoxHalfDepth, HurtBoxHalfDepth);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void update_trade_hit()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void get_back_banked_life(CharacterData.Hit a, Character b)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void update_move_hit()
        {
            // The hit box hits, once per move, each other enabled body in the character's plane
            // whose hurt box it touches: objects, and characters of other teams.
            if (_hitBox.IsZero)
            {
                return;
            }
            for (var i = 0; i < level.body_count; i++)
            {
                var body = level.body_at(i);
                // Skips the character itself, disabled or dead bodies, bodies in another plane,
                // bodies already hit by this move, teammates, and destroyables when the current
                // hit cannot hit destroyables.
                if (body == this || !body.enabled || !body.alive || body.CurrentPlane != CurrentPlane || hitObjectUidList.Contains(body.uid)
                    || (body is Character && body.teamId == teamId) || (body is DestroyableObjectInstance && !CurrentHit.canHitDestroyables))
                {
                    continue;
                }
                FixVec3 pa = Position, pb = body.Position;
                var b = body.HurtBox;
                // Both boxes are offsets from their owner's position, and touching edges count as
                // overlap. An attacker at x 100 with hit box 10 to 30 covers 110 to 130, which
                // meets a target at 125 with hurt box -5 to 5 covering 120 to 130.
                if (pa.x + _hitBox.min.x <= pb.x + b.max.x && pb.x + b.min.x <= pa.x + _hitBox.max.x
                    && pa.y + _hitBox.min.y <= pb.y + b.max.y && pb.y + b.min.y <= pa.y + _hitBox.max.y
                    && pa.z + _hitBox.min.z <= pb.z + b.max.z && pb.z + b.min.z <= pa.z + _hitBox.max.z)
                {
                    // The uid is recorded before receive_hit runs, so this body is skipped on the
                    // later frames of the same move.
                    hitObjectUidList.Add(body.uid);
                    moveHasHit = true;
                    // Only the facing value goes along, as the x of the hit direction; y and z are
                    // zero.
                    body.receive_hit(this, CurrentHit, new Vec3(Direction.FloatValue, 0, 0));
                }
            }
        }
        

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void FailBecauseNoStamina()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetCollidable()
        {
        }

        public CharacterData.Hit CurrentHit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // currentMoveId must index Data.moveArray, and _hitId must lie inside that move's
                // hitArray. NextHit needs one more entry, at _hitId + 1.
                return Data.moveArray[currentMoveId].hitArray[_hitId];
            }
        }

        public CharacterData.Hit NextHit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Data.moveArray[currentMoveId].hitArray[_hitId + 1];
            }
        }

        public FixBoundingBox3d_s CurrentMoveHitBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // CurrentMoveHitBox and BodyHitHitBox both return this same _hitBox.
                return _hitBox;
                }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void update_hit_cache()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void apply_floor_height_dif(Fix a)
        {
        }

        /// <summary>
        /// The list is created on first use. Emptying it lets bodies struck by the previous move be
        /// hit again, and _hitId goes back to the move's first hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void clear_hit_info(bool a = true)
        {
            // Nothing is hit yet by the move.
            (hitObjectUidList ??= new List<uint>()).Clear();
            moveHasHit = false;
            moveHasHitNotBlocked = false;
            _hitId = 0;
        }

        public FixBoundingBox2d_s BeGrabbedBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Which of the two physic-data boxes applies depends on a flag read through
                // grabbedLifeBar.
                return grabbedLifeBar.BGrabMaxProperty.Get() ? Data.physic_data._dg._fixBoundingBox2D_s : Data.physic_data._dg_lrgrav._fixBoundingBox2D_s;
                }
        }

        public FixBoundingBox2d_s DoGrabBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Data.physic_data.g_b;
                }
        }

        public FixBoundingBox2d_s DoGrabLeftRightBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Data.physic_data.g_lr_b;
                }
        }

        public FixBoundingBox2d_s MainGroundHurtBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Data.physic_data.main_ground_hurt_box;
                }
        }

        public int FrameOfFirstHit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                CharacterData.Hit[] hitList = Data.move_table.move_punch1_table.move.hitArray;
                // When punch1 has no hits, the move's end frame is returned: an empty hitArray
                // with end_f 20 gives 20. Otherwise the result is hitArray[0].start_f.
                return ((hitList.Length <= 0) ? Data.move_table.move_punch1_table.end_f : hitList[0].start_f);
            }
        }

        public bool SuperArmor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Either the super armor timer or one of the four moves in
                // IsSuperArmorDoNotAffectStaminaAndTakeDamage grants super armor.
                return (superArmorTimer > 0 || IsSuperArmorDoNotAffectStaminaAndTakeDamage);
            }
        }

        public bool IsSuperArmorDoNotAffectStaminaAndTakeDamage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return currentMoveId == Data.move_table.move_super_mario_id
                || currentMoveId == Data.move_table.move_no_guard_grab_id
                || currentMoveId == Data.move_table.move_council_control_id
                || currentMoveId == Data.move_table.move_estela_dash_heavy_id;
            }
        }

        public bool Invincible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // receive_hit and IsTargettable check this flag. The respawn and ultra timers feed
                // UltraInvincible instead.
                return doubleInvincibleTimer > 0 || invincibleTimer > 0 || specialContinualInvincibleTimer > 0 || spawnStaticInvincibleTimer > 0;
            }
        }

        public bool UltraInvincible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return respawnInvincibleTimer > 0 || ultraInvincibleTimer > 0;
            }
        }

        public bool IsScriptedInvincible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // spawning and falling count; none and scriptedFalling do not.
                return (undergroundMode != Character.UndergroundModeEnum.none && undergroundMode != Character.UndergroundModeEnum.scriptedFalling);
            }
        }

        public bool IsScriptedInvincibleIgnoringUndergroundMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (undergroundMode == Character.UndergroundModeEnum.spawning);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void update_spawn_invincibility()
        {
        }

        public CharacterData.Move CurrentMoveData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public sealed override Fix MaxLife
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The constructor passes this to life_init, so the data's maxLife sets the
                // starting life.
                return Data.maxLife;
            }
        }

        public sealed override FixBoundingBox3d_s HurtBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return hurtBox;
                }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void set_token(AiTokenEnum a, bool b)
        {
        }

        public bool IsInControlInAir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return IsHurtCausingAir || currentMoveId == 14;
            }
        }

        public Fix HurtBoxHalfDepth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Data.physic_data.hurt_box_ground_depth;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void play_die_feedback()
        {
            feedback_data.play_on_physical_object(ref Data.dieFeedbackRef, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected sealed override void on_die()
        {
            // The character is out of play: its die feedback plays, and the level removes it.
            play_die_feedback();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void receive_hit(PhysicalObjectBase attacker, CharacterData.Hit hit, Vec3 hitDirection)
        {
            // A dead or invincible character takes nothing; otherwise the damage, the stun and
            // the reaction of its state.
            if (Dead || Invincible)
            {
                return;
            }
            // The source uid and player id are recorded before the base handling runs.
            lastHitReceivedSourceUid = attacker.uid;
            playerIdThatHitMeLast = attacker.playerId;
            base.receive_hit(attacker, hit, hitDirection);
            // hitStunTimer is replaced rather than added to. With 5 frames left, a hit with
            // hitStun 12 gives 12, and a hit with hitStun 3 cuts the stun to 3.
            hitStunTimer = hit.hitStun;
            // The state reacts last, after damage and stun are set. A null state is skipped.
            state?.receive_hit(attacker, hit, hitDirection);
        }

        public LevelObject.CharacterSpawner SpawnerData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get
            {
                // A uid that resolves to no object, or to an object of another type, yields null.
                return LevelInstance.level.get_level_object_from_uid(spawnerId) as LevelObject.CharacterSpawner;
            }
        }

        public bool HasInfiniteLife
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Either kind of dummy counts as having infinite life.
                return IsTrainingDummyWithoutAi || IsShowroomSpawnerDummy;
            }
        }

        public bool IsTrainingDummyWithoutAi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // SpawnerData is read only for an AiManualController. For such a controller,
                // spawnerId must resolve to a CharacterSpawner, because trainingDummy is read
                // straight off the result.
                return (controller is AiManualController && SpawnerData.trainingDummy);
            }
        }

        public bool IsShowroomSpawnerDummy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The spawnerId >= 0 check and the type pattern make this false, without reading
                // spawner_type, when no CharacterSpawner resolves.
                return (spawnerId >= 0 && LevelInstance.level.get_level_object_from_uid(spawnerId) is LevelObject.CharacterSpawner characterSpawner && characterSpawner.spawner_type == CharacterData.SpawnerTypeEnum.showroom_dummy);
            }
        }

        public bool IsBodyHit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // IsBodyHit and IsWallBounce both compare against wall_bounce_damage_counter and
                // need exact equality, so a counter above or below that value reads false.
                return (bodyHitCounter == Data.init.physic_init.wall_bounce_damage_counter);
            }
        }

        public bool IsWallBounce
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (wallBounceCounter == Data.init.physic_init.wall_bounce_damage_counter);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void body_hit_reset()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void body_hit_decrease()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void drop_weapon(bool a = false)
        {
        }

        public sealed override bool IgnoreDynamicWalls
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return IsWallBounce;
            }
        }

        public bool ShouldBeUpdated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // levelDataId indexes LevelConfigRuleDataList directly, so it must lie within the
                // list.
                var stageBeginData = LevelPack.AllLevelConfigRuleData.LevelConfigRuleDataList[LevelPack.CurrentLevelSaveData.levelDataId];
                // The character updates when the begin check fails, or regardless of the check
                // while IsScriptedInvincible holds.
                return !CameraPoint.phaseCamLockBeforeBegin.begin_player_shoot_event_id.Check(this, null, stageBeginData.begin_game_script_id) || IsScriptedInvincible;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void update_panic()
        {
        }

        public int StarCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public Character GrabSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void push_opponents_on_ground()
        {
        }

        /// <summary>
        /// stanceArray is offset by one: stanceId 0 reads entry 1 and stanceId 2 reads entry 3, so
        /// the list needs stanceId + 2 entries. Entry 0 is only read directly, as the walk feedback
        /// fallback.
        /// </summary>
        public CharacterData.Stance_s StanceData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get => Data.stanceArray[stanceId + 1];
        }

        public int PhaseId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get
            {
                return LevelPack.CurrentLevelPhase.id;
            }
        }

        public FixVec2 WalkSpeedWithBuffsPhaseStance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get
            {
                // Only the stance coefficient scales Data.walkSpeed here.
                return Data.walkSpeed * StanceData.walk_speed_coeff_f;
            }

        }

        public int AiGrabBreakTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Five grab end frames plus ai_grab_break_time_plus are scaled by fix.ONE, then
                // ai_grab_break_time_min is added unscaled. End frames of 10, 20, 15, 5 and 5 with
                // a plus of 5 give 60 * fix.ONE + min.
                return ( Data.move_table.move_grab_spawned_table.end_f + Data.move_table.move_grab_uppercut_table.end_f + Data.move_table.move_grab_face_bashing_table.end_f + Data.move_table.move_grab_stunned_table3.end_f + Data.move_table.move_grab_stunned_table.end_f + Data.physic_data.ai_grab_break_time_plus) * fix.ONE + Data.physic_data.ai_grab_break_time_min;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void do_grab(Character a, CharacterData.Move b, bool c = false, bool e = true, bool g = false, bool i = true, bool j = true)
        {
        }

        public CommonLib.AssetRef_s<FeedbackData> StandWalkFeedback
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
        CommonLib.AssetRef_s<FeedbackData> feedback;
                if (stanceId == -1)
                {
                    feedback = AssetRef_s<FeedbackData>.g_empty;
                }
                else
                {
                    // If feedback_walk_01 is undefined, feedback_walk_02 of stanceArray[0] plays,
                    // not the one from the current stance. Otherwise the chance of
                    // feedback_walk_02 is fix.ONE_TWENTY_EIGHTH minus
                    // feedback_walk_01_probability. When that difference is zero or less,
                    // check_probability is not called and feedback_walk_01 plays.
                    feedback = (StanceData.feedback_walk_01.isUndefined ? Data.stanceArray[0].feedback_walk_02 : ((fix.ONE_TWENTY_EIGHTH - StanceData.feedback_walk_01_probability <= 0L ? false : CharacterController.check_probability(fix.ONE_TWENTY_EIGHTH - StanceData.feedback_walk_01_probability)) ? StanceData.feedback_walk_02 : StanceData.feedback_walk_01));
                }
                return feedback;
            }
        }

        public sealed override string DisplayName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A StringIndex of -1 shows Data.displayName as raw text; any other value uses the name
                // as a localization key.
                return dataRef.StringIndex == -1 ? Data.displayName : translator.get_localized_string(Data.displayName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void clean_grabbed_character_list()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected sealed override void on_life_substract(Fix a)
        {
        }

        public sealed override bool CollidesWithBackground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // none and falling collide with the background; spawning and scriptedFalling pass
                // through it.
                return (undergroundMode != UndergroundModeEnum.spawning && undergroundMode != UndergroundModeEnum.scriptedFalling);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void release_script_control()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void parry_reset()
        {
        }

        public bool IsOnSlipperyGround
        {
            // IsOnFloor short-circuits the tile lookup. X._i32 / fix.ONE removes the fixed-point scale
            // to give a column, and that column and z must lie inside the current depth plane's
            // floor map.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => IsOnFloor && LevelPack.CurrentLevelMap.background_infos[(int)CurrentPlane].backgroundTileProperties[_characterFloorMap[(int)CurrentPlane]._floorCharacters_i32[X._i32 / fix.ONE], Z._i32, CurrentPlane].HasFlag(BackgroundTileProperties.TileTypeEnum.e_tile_type_ice);
        }

        public bool IsTargettable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // AirRecoverTimer must be exactly zero, while untargettableTimer only has to be
                // zero or below.
                return !Dead && !Invincible && untargettableTimer <= 0 && AirRecoverTimer == 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void do_respawn()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void play_catch_weapon()
        {
        }

        public bool CanBeControlled
        {
            // Control needs every listed timer at zero or below, so super armor and sleeping on
            // the ground block control as well as hit stun.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => hitStunTimer <= 0 && staminaBrokenTimer <= 0 && sleepOnGroundTimer <= 0 && superArmorTimer <= 0 && !Dead;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void check_when_hole_spawning()
        {
        }

        public bool SleepOnGroundInsteadOfDying
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Without challenge save data this is false. Players read the per-group toggle at
                // index second, and all other characters read the single extraLiveToggle.
                return LevelPack.CurrentLevelSaveData.challengeSaveData != null &&
                ((LevelPack.CurrentLevelSaveData.challengeSaveData.extraLiveTogglePerGroup[(int)PerkGlobalDataGroupEnum.second] && IsPlayer) ||
                (LevelPack.CurrentLevelSaveData.challengeSaveData.extraLiveToggle && !IsPlayer));
            }
        }

        public bool IsAutoGoto
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The zero vector marks no target, so a goto position exactly at the zero vector
                // reads as false.
                return _autoGotoPosition != FixVec2.zero;
            }
        }

        public Fix MainHurtBoxHalfWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get
            {
                // The right offset minus the left offset: a left offset of -10 and a right offset
                // of 10 give 20.
                return Data.physic_data.main_hurt_box_right_offset - Data.physic_data.main_hurt_box_left_offset;
            }

        }

        public Fix MainHurtBoxHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get
            {
                // The up offset minus the down offset: a down offset of -5 and an up offset of 60
                // give 65.
                return Data.physic_data.main_hurt_box_up_offset - Data.physic_data.main_hurt_box_down_offset;
            }
        }

        public FixBoundingBox3d_s BodyHitHitBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _hitBox;
                }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void check_collision_against_background_and_replace_from_position(FixVec2 a)
        {
        }

        public int AccumulatedHitStunTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get
            {
        // A negative or zero timer reports 0; a positive one reports its remaining frames.
        int num;
                num = 0;
                if (hitStunTimer > 0)
                    num = hitStunTimer;
                return num;
            }
        }

        public Fix WeaponDurabilityMultiplier
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get
            {
        Fix multiplier = fix.ONE;
                // typeId must be above 1 and appear in the AvailableTypeIdList of some AI-vs-AI
                // starting character. Then the result is fix.ONE times AiVsAiDurabilityMultiplier;
                // otherwise it stays fix.ONE.
                if (typeId > 1 && LevelPackGameMode.InitialCharacterForAiVsAi(LevelPackGameMode.LevelPackGameModeType).Any(s => s.AvailableTypeIdList.Contains(typeId)))
                    multiplier *= LevelPackGameMode.AiVsAiDurabilityMultiplier;
                return multiplier;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void receive_hit_buff_electric(Fix a)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void receive_hit_buff_fire(Fix a)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void receive_hit_buff_toxic(Fix a)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void receive_toxic_damage(Fix a)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void play_hit_ground_after_fall_in_hole()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected sealed override void internal_add_more_buffs_to_dynamic_list(List<int> a)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected sealed override void internal_add_more_buffs_to_dictionary(Dictionary<int, int> a, SurvivalBuffEnum b, bool c = false, int e = 1, PickupInstance g = null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ungrab()
        {
        }
    }
}
