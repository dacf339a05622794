/*
 * Breakable level object. receive_hit passes a hit to the base class and calls do_destroy once the
 * object is no longer Destroyable. do_destroy runs the optional function, spawns the optional
 * projectile and damage area, plays feedback, disables the object and records the destroyer.
 * update maintains the collision zone and the spawn invincibility timer. It also runs the
 * will-blow pulse started by set_will_blow, which hits every overlapping body when it ends.
 * Finally it steps the sprite, and a dead object whose animation has ended is destroyed there as
 * well.
 */
using System;
using CommonLib;
using CommonLib.Wwise;

namespace BeatThemAll.Gameplay;

public sealed class BonusOnDestroyable
{
    /// <summary>
    /// Level, return spawn point, weapon type and feedback for a bonus; nothing in this class reads
    /// them.
    /// </summary>
    [Tag(1, "level")] public AssetRef_s<LevelData> levelDataRef;
    [Tag(2, "return spawn point")] public LevelObjectRef_s<LevelObject.PlayerStartGrid> returnSpawnPosRef;
    [Tag(3, "weapon")] public WeaponTypeEnum weaponType;
    [Tag(4)] public AssetRef_s<FeedbackData> feedback;
}

[ProtoRoot]
[EditableAsset("Destroyable Object", "object_", "Objects")]
public sealed class DestroyableObjectData
{
    [Tag(1)] public AssetRef_s<AnimatedSpriteData> spriteRef;
    [Tag(2)] public Fix maxLife;
    [Tag(3)] public Fix overrideHalfDepth;
    [Tag(4)] public float drawSortingOffset;
    [Tag(5)] public DestroyAnimationEnum destroyAnimation;
    [Tag(6)] public Zone_s collisionZone;
    [Tag(22)] public bool collisionZoneActiveWhenDestroyed;
    [Tag(14)] public float slope;
    [Tag(7)] public AssetRef_s<FeedbackData> destroyedFeedbackRef;
    [Tag(21), WwiseEvent] public string destroyedSoundEventOverride;
    [Tag(15, "got hit feedback")] public AssetRef_s<FeedbackData> gotHitFeedback;
    [Tag(8)] public AssetRef_s<DamageAreaData> damageAreaToSpawnWhenDestroyed;
    [Tag(10)] [Tooltip("Will be spawn with the destroyable in 'Idle' \nand 'Hit'will be called when destroyable will be destroyed.")] public AssetRef_s<HazardData> hazardToTriggerWhenDestroyed;
    [Tag(16)] public AssetRef_s<ProjectileData> projectileToSpawnWhenDestroyed;
    [Tag(18)] [CanBeNull] public FunctionData functionToExecuteWhenDestroyed;
    [Tag(17)] public Fix projectileToSpawnHeight;
    [Tag(11)] public FixVec3 hazardOffset;
    /// <summary>
    /// The HurtBox override returns a zero-size box, so only thrown objects or overlaps deal
    /// damage.
    /// </summary>
    [Tag(9)] [Tooltip("Activate if you don't want direct hits to apply damage, stuff thrown at it.")] public bool noHurtBox;
    [Tag(12)] public bool oneDamagePerHit;
    /// <summary>
    /// Length of the will-blow countdown in frames; set_will_blow copies it and the pulse size
    /// scales by timer over this value.
    /// </summary>
    [Tag(13)] public int willBlowStateTime;
    [Tag(19)] public AssetRef_s<FeedbackData> constantFeedback;
    [Tag(20)] public string displayName;
    public string Undestroyed_model;
    public string Destroyed_model;
}

//----------------------------------------------------------
// Instance

[ProtoRoot]
[Tag(4)]
public sealed partial class DestroyableObjectInstance : PhysicalObjectBase
{
    [Tag(1)] public AssetRef_s<DestroyableObjectData> dataRef;
    [Tag(2)] public int spawnerId;
    [Tag(4)] public bool destroyedFeedbackPlayed;
    [Tag(5)] public AssetRef_s<PickupData> pickupDataRef;
    [Tag(6)] public uint hazardUid;
    /// <summary>
    /// Counts down in update; the pulse shows above 3, and the explosion hit fires on the frame the
    /// timer reaches 0.
    /// </summary>
    [Tag(7)] public int willBlowTimer;
    [Tag(8)] public bool hasEnteredTheScreenOnce;
    /// <summary>
    /// Decremented each enabled update until 0.
    /// </summary>
    [Tag(10)] public int spawnStaticInvincibleTimer;
    [Tag(11)] [Tooltip("not a destruction!")] public bool despawnAfterAnim;

    public sealed override float Slope
    {
        get
        {
            return dataRef.Asset.slope;
        }
    }

    public sealed override Fix MaxLife
    {
        get
        {
            return dataRef.Asset.maxLife;
        }
    }

    public sealed override FixBoundingBox3d_s HurtBox
    {
        get
        {
            if(dataRef.Asset.noHurtBox)
            {
                // Since it'll be evaluated with other shapes of same UID, keep a box.
                return new FixBoundingBox3d_s(0, 0, 0);
            }
            return base.HurtBox;
        }
    }

    public sealed override Zone_s CollisionZone
    {
        get
        {
            var ret = base.CollisionZone;
            // A zone with no depth is derived from the sprite: the depth is half the projected
            // doubled height minus 10, and the spacing is width / 3 and height / 4, so a 90 by 100
            // sprite gets spacing 30 and 25.
            if(ret.depth_i == 0 && ret.depth_z == 0)
            {
                var spriteBounds = dataRef.Asset.spriteRef.Asset.bounds_2d;
                var fixHeight = (Fix)MathEx.ProjectHeightInScreen((spriteBounds.height * 2).ToDouble());
                ret.depth_i = fixHeight / 2 - 10;
                ret.depth_z = ret.depth_i;
                ret.spacing_x = spriteBounds.width / 3;
                ret.spacing_y = spriteBounds.height / 4;
            }
            return ret;
        }
    }

    public sealed override float GameplayPlaneDrawOrder
    {
        get
        {
            return dataRef.Asset.drawSortingOffset + base.GameplayPlaneDrawOrder;
        }
    }

    public sealed override bool IgnoreDynamicWalls
    {
        get
        {
            // True when the data sets any collision-zone spacing.
            return dataRef.Asset.collisionZone.spacing_x != 0 || dataRef.Asset.collisionZone.spacing_y != 0;
        }
    }

    public sealed override void setup_wwise_before_post_event()
    {
    }

    public LevelObject.PhysicalObjectSpawner Spawner
    {
        get
        {
            // Looks up the spawner by spawnerId and casts it to PhysicalObjectSpawner.
            return (LevelObject.PhysicalObjectSpawner)level.get_level_object_from_uid(spawnerId);
        }
    }

    public sealed override void update()
    {
        if(enabled)
        {
            // Until the object first enters the screen, or while it is alive, its collision zone
            // is maintained.
            if(!hasEnteredTheScreenOnce || alive)
            {
                // Once dead, the zone is emptied unless the data keeps it active.
                if(!dataRef.Asset.collisionZoneActiveWhenDestroyed && !alive)
                {
                    collisionZone.shape = new BoundingBox2d_s(0, 0, 0, 0);
                }
                else if(collisionZone.shape.area == 0f)
                {
                    // A zone with zero area is rebuilt at the current ground position.
                    collisionZone.update_shape(Position.xy);
                }
            }
            else
            {
                // A dead object marked to despawn is disabled and its zone emptied, without
                // do_destroy.
                if(despawnAfterAnim)
                {
                    enabled = false;
                    collisionZone.shape = new BoundingBox2d_s(0, 0, 0, 0);
                }
            }

            if(spawnStaticInvincibleTimer > 0)
            {
                --spawnStaticInvincibleTimer;
            }
            if(willBlowTimer > 0)
            {
                // The last three frames keep the final scale. Example with frame width 60 and
                // willBlowStateTime 30: the amplitude is 10, and at timer 15 the scale term is 5.
                if(willBlowTimer > 3)
                {
                    // Odd frames grow both axes.
                    if(willBlowTimer % 2 == 1)
                    {
                        var pulseAmplitude = sprite.Data.Asset.frames[sprite.dataId].spriteRef.Asset.width / 6;
                        sprite.explicit_scale = new FixVec3(Fix._1 + (pulseAmplitude * (Fix)willBlowTimer / dataRef.Asset.willBlowStateTime), Fix._1 + (pulseAmplitude * (Fix)willBlowTimer / dataRef.Asset.willBlowStateTime), Fix._1);
                    }
                    else
                    {
                        // Even frames widen x and squash y by the same amount, which gives the
                        // wobble.
                        var pulseAmplitude = sprite.Data.Asset.frames[sprite.dataId].spriteRef.Asset.width / 6;
                        sprite.explicit_scale = new FixVec3(Fix._1 + (pulseAmplitude * (Fix)willBlowTimer / dataRef.Asset.willBlowStateTime), Fix._1 - (pulseAmplitude * (Fix)willBlowTimer / dataRef.Asset.willBlowStateTime), Fix._1);
                    }
                }
                if(--willBlowTimer <= 0)
                {
                    // The explosion hit deals no stun, knock back or knock down, vibrates, plays
                    // the normal hit sound and may kill instantly.
                    var args = new AttackArgs_s(this, CharacterAttackEnum.none, AttackFlagEnum.none, false, false, 100, new FixVec3(Fix.point_zero_zero_five, 0, 0), Position + new FixVec3(0, 0, Fix._1)) { doStun = false, doesKnockBack = false, doesKnockDown = false, doesVibrate = true, mayDisplayBloodFx = false, mayDisplayDamages = false, shouldPlayNormalHitSound = true, hasHitStop = false, instantDeathAllow = true, addBloodStage = BloodStageEnum.none };

                    // Every enabled overlapping body is hit from one unit above Position.
                    for(var i = 0; i < level.body_count; ++i)
                    {
                        var body = level.body_at(i);
                        if(Overlaps(body) && body.enabled)
                        {
                            body.receive_hit(this, Position + new FixVec3(0, 0, Fix._1), args);
                        }
                    }
                }
            }
        }
        // Runs even when disabled, so a destroyed object still animates.
        if(dataRef.Asset.spriteRef.Asset != null)
        {
            if(alive)
            {
                base.update();
            }

            // Sampled before this frame's sprite update; a speed of 1 or less counts as ended too.
            var spriteAnimEnd = sprite.IsAnimEnd || sprite.animTimerSpeed <= 1;
            sprite.update(RenderTimeStep.fix_seconds * 2, Position, Direction);

            // Will finish anim as fast as it opened it.
            if(spriteAnimEnd)
            {
                // A dead object is destroyed once its animation ends; a living one restarts its
                // first animation.
                if(!alive)
                {
                    do_destroy(interactingBody);
                }
                else
                {
                    sprite.first_anim_uid();
                }
            }

            var drawUpDown = RenderScissor.instance.world_desired_drawing_rect.SetOffset(level._proj_display_mat.TransformDownOrigFactorInca(new Vec2(0, -30), true).ToFix().TransformRTInca());
            leftOffset += drawUpDown.x;
            rightOffset += drawUpDown.y;
            upOffset += drawUpDown.width;
            downOffset += drawUpDown.height;

            // When the four offsets sit at the extreme Fix values, they are reset to 0.
            if(leftOffset == new Fix(-Fix.f__32_768) && (rightOffset == new Fix(Fix.f__32_768) || rightOffset == new Fix(Fix.f__32_768) - 1) && upOffset == new Fix(Fix.f__32_768) && (downOffset == new Fix(Fix.f__32_768) || downOffset == new Fix(Fix.f__32_768) - 1))
            {
                leftOffset = 0;
                rightOffset = 0;
                upOffset = 0;
                downOffset = 0;
            }
        }
    }

    public sealed override void play_quake(Fix amplitude)
    {
        // While still destroyable the quake uses the full amplitude; otherwise it is divided by
        // maxLife, so amplitude 10 with maxLife 5 gives 2.
        base.play_quake(Destroyable ? amplitude : amplitude / dataRef.Asset.maxLife);
    }

    void do_destroy(PhysicalObjectBase destroyer)
    {
        // Makes the effect target fully opaque.
        effectTarget.explicit_alpha = 255;
        if(dataRef.Asset.functionToExecuteWhenDestroyed != null)
        {
            dataRef.Asset.functionToExecuteWhenDestroyed.try_execute(this, sprite);
        }
        // The projectile spawns at Position raised by projectileToSpawnHeight, with this object as
        // source.
        if(dataRef.Asset.projectileToSpawnWhenDestroyed.Exists)
        {
            level.Gameplay.spawn_projectile(this, dataRef.Asset.projectileToSpawnWhenDestroyed, KeyAttribute.kEmpty, 0, Position + new FixVec3(0, 0, dataRef.Asset.projectileToSpawnHeight));
        }
        if(dataRef.Asset.damageAreaToSpawnWhenDestroyed.Exists)
        {
            // The area starts at its minimum radius, grows, then idles until its time is over.
            var areaData = dataRef.Asset.damageAreaToSpawnWhenDestroyed.Asset;
            // The timer starts at growDuration plus idleDuration, the area takes this object's
            // team, and it gets one sprite only when the area data has a sprite.
            var area = new DamageAreaInstance { dataRef = dataRef.Asset.damageAreaToSpawnWhenDestroyed, timer = areaData.growDuration + areaData.idleDuration, teamId = teamId, spriteList = new System.Collections.Generic.List<AnimatedSprite>() };
            area.init_position(Position);
            if(areaData.spriteRef.Exists)
            {
                area.spriteList.Add(new AnimatedSprite { dataRef = areaData.spriteRef, position = Position });
            }
            level.add_object(area);
        }
        // Feedback plays before the object is disabled.
        feedback_data.play_on_physical_object(ref dataRef.Asset.destroyedFeedbackRef, this);
        // The destroyed object leaves play: it is no longer updated, drawn or hit.
        enabled = false;
        // Records who destroyed the object; update passes this field back in when the animation
        // ends.
        interactingBody = destroyer;
    }

    public void set_will_blow()
    {
        // Restarts the countdown in full on every call.
        willBlowTimer = dataRef.Asset.willBlowStateTime;
    }

    public sealed override void receive_hit(PhysicalObjectBase source, CharacterData.Hit hit, Vec3 hitDirection)
    {
        if(enabled && alive)
        {
            // A source that is not a Character is cast to ProjectileInstance, and its Source
            // becomes the attacker.
            var attacker = source as Character;
            if(attacker == null)
            {
                attacker = ((ProjectileInstance)source).Source;
            }
            interactingBody = attacker;
            level_forces_applier = throw_forces_applier;

            // Projectiles cannot hurt the object before it has entered the screen once; direct
            // hits always can.
            if(!(source is ProjectileInstance && !hasEnteredTheScreenOnce))
            {
                base.receive_hit(source, hit, hitDirection);

                // Read after the base hit, so it reflects damage from this hit.
                var destroyedNow = !Destroyable;

                if(dataRef.Asset.gotHitFeedback.Exists)
                {
                    feedback_data.play_on_physical_object(ref dataRef.Asset.gotHitFeedback, this);
                }

                if(destroyedNow)
                {
                    // The override sound plays only when it is not blank and the attacker's
                    // TotalStrengthDamage is above 0.
                    if(!dataRef.Asset.destroyedSoundEventOverride.IsNullOrWhiteSpace() && attacker.TotalStrengthDamage > 0)
                    {
                        audio.do_not_use_directly_post_event(dataRef.Asset.destroyedSoundEventOverride, this);
                        destroyedFeedbackPlayed = true;
                    }

                    do_destroy(attacker);
                }
            }
        }
    }

    public sealed override void draw(RenderStyleEnum a = RenderStyleEnum.normal, bool b = false)
    {
        if(enabled)
        {
            if(dataRef.Asset.spriteRef.Asset != null)
            {
                level.push_world_alpha_world_color();
                sprite.Draw(level.world_alpha);
                level.pop_world_alpha_world_color();
            }
            else
            {
                // Without a sprite, four orange markers of sizes 8, 4, 2 and 1 show the object.
                level.draw_face_camera(Fix._8, Position, new Vec3(0, 30, 0), Base.Color.orange);
                level.draw_face_camera(Fix._4, Position, new Vec3(0, 30, 0), Base.Color.orange);
                level.draw_face_camera(Fix._2, Position, new Vec3(0, 30, 0), Base.Color.orange);
                level.draw_face_camera(Fix._1, Position, new Vec3(0, 30, 0), Base.Color.orange);
            }
        }
    }

    public sealed override string DisplayName
    {
        get
        {
            return dataRef.Asset.displayName;
        }
    }
}
