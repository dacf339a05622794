/*
 * Moves a ball left and right when projectiles hit it. receive_hit turns each new projectile hit
 * into a change of horizontal velocity. It then passes a hit, chosen by the projectile's force, to
 * every enabled body that overlaps the ball. update slows that velocity with drag and moves the
 * ball along x. BallData holds the tuning values, and hitObjectList keeps one cooldown slot per
 * projectile uid, so a projectile can hit again only after update_hits, called at the start of
 * each enabled update, has counted its slot down and freed it.
 */
using System.Collections.Generic;
using CommonLib;
using CommonLib.Wwise;

namespace BeatThemAll.Gameplay;

[ProtoRoot]
[EditableAsset("Ball", "ball_", "Objects")]
public sealed class BallData
{
    [Tag(1)] public AssetRef_s<AnimatedSpriteData> sprite;
    /// <summary>
    /// Height at which the ball floats above its Position; the hit origin, sprite position and the
    /// HurtBox z extent all use it.
    /// </summary>
    [Tag(2)] public Fix fixtureHeight;
    [Tag(3)] [Tooltip("In Kg, roughly. How slow it oscillates left/right.")] [Drag(0.001f, 0, 1)] public Fix mass;
    [Tag(4)] [Tooltip("How quick it settles. 0: won't move, 1: won't slow down.")] [Drag(0.01f, 0.5f, 1)] public Fix drag;
    [Tag(5)] public Fix hitBoxHalfDepth;
    /// <summary>
    /// receive_hit starts from entry 0 and keeps the last entry whose force is strictly below the
    /// hit's force, so entries should rise in force and the array must not be empty.
    /// </summary>
    [Tag(6)] [Tooltip("Minimum force and associated hit.")] public ForceHit_s[] hitByForce;
    /// <summary>
    /// Cooldown, in update calls, before the same projectile uid can hit again.
    /// </summary>
    [Tag(7)] public int timeBetweenHits;
    /// <summary>
    /// receive_hit compares contactSpeed2d times this factor with force times contactSpeed2d times
    /// forceToSpeedFactor and keeps the larger value.
    /// </summary>
    [Tag(8)] [Drag(0.01f, 0, 10)] public Fix damageToSpeedFactor;
    [Tag(9)] [Tooltip("To make sure it won't go crazy.")] public Fix maxVelocity;
    /// <summary>
    /// Lets the speed cap grow past maxVelocity, up to the current speed plus this amount per hit.
    /// </summary>
    [Tag(10)] [Tooltip("To make sure it won't go crazy.")] public Fix maxVelocityPerHit;
    [Tag(11)] [Tooltip("Knives, for example, deals much more damage than its own kinetic force.")] public Fix thrownWeaponMultiplier;
    [Tag(12)] [Drag(0.01f, 0, 10)] public Fix forceToSpeedFactor;

    public sealed class ForceHit_s
    {
        [Tag(1)] public int force;
        [Tag(2)] public CharacterData.Hit hit;
    }
}

//----------------------------------------------------------
// Instance

[Tag(22)]
public sealed class BallInstance : PhysicalObjectBase
{
    [Tag(1)] public AssetRef_s<BallData> dataRef;
    /// <summary>
    /// Signed and applied per second: update multiplies it by RenderTimeStep.fix_seconds before
    /// moving x.
    /// </summary>
    [Tag(2)] public Fix velocity; // velocity at which the ball will bounce on left right axis
    /// <summary>
    /// Slots whose uid is 0 are free; receive_hit reuses the first free slot before appending a new
    /// one, so the list never shrinks.
    /// </summary>
    [Tag(3)] public List<ProjectileInstance.UidTimer_s> hitObjectList;

    public BallData Data
    {
        get
        {
            return dataRef.Asset;
        }
    }

    /// <summary>
    /// Centred on the origin, using the sprite spacing as half extents in x and y and fixtureHeight
    /// in z; draw places it at ground level.
    /// </summary>
    public sealed override FixBoundingBox3d_s HurtBox
    {
        get
        {
            return new FixBoundingBox3d_s(
                -Data.sprite.Asset.Asset.spacing.x,
                -Data.sprite.Asset.Asset.spacing.y,
                -Data.fixtureHeight,
                Data.sprite.Asset.Asset.spacing.x,
                Data.sprite.Asset.Asset.spacing.y,
                Data.fixtureHeight
            );
        }
    }

    /// <summary>
    /// Same x and y extents as HurtBox but uses hitBoxHalfDepth for z; draw places it at the ball's
    /// height.
    /// </summary>
    public FixBoundingBox3d_s HitBox
    {
        get
        {
            return new FixBoundingBox3d_s(
                -Data.sprite.Asset.Asset.spacing.x,
                -Data.sprite.Asset.Asset.spacing.y,
                -Data.hitBoxHalfDepth,
                Data.sprite.Asset.Asset.spacing.x,
                Data.sprite.Asset.Asset.spacing.y,
                Data.hitBoxHalfDepth
            );
        }
    }

    public sealed override Fix Direction
    {
        get
        {
            return 0;
        }
    }

    private FixVec3 BallPosition
    {
        get
        {
            // Position lifted by fixtureHeight, used for the markers at the camera edges in draw.
            return Position + new FixVec3(0, 0, Data.fixtureHeight);
        }
    }

    /// <summary>
    /// Sets the common and affiliation switches, then loads the level, export and level audio banks
    /// if they are new, before an event is posted for the ball.
    /// </summary>
    public sealed override void setup_wwise_before_post_event()
    {
        LevelInstance.level.wwise_manager.set_switch(KeyAttribute.kEmpty, KeyAttribute.kStateCommon, null);
        LevelInstance.level.wwise_manager.set_switch(KeyAttribute.kEmpty, KeyAttribute.kStateAffiliationEffect, LevelInstance.level.Data.Properties.WwiseEffectAffiliation);
        LevelInstance.level.wwise_manager.set_bank_if_new(new WwiseBankEntry(KeyAttribute.kULevel));
        LevelInstance.level.wwise_manager.set_bank_if_new(new WwiseBankEntry(KeyAttribute.kUExport));
        LevelInstance.level.wwise_manager.set_bank_if_new(new WwiseBankEntry(game.LevelData.audioBank));
    }

    public sealed override void receive_hit(PhysicalObjectBase attacker, CharacterData.Hit hit, Vec3 hitDirection)
    {
        if(enabled)
        {
            // Would be simpler to compute force from hit.contactSpeed2d and use hit.contactSpeed as
            // a "weak point multiplier".
            if(attacker is ProjectileInstance && !attacker.CannotHurt)
            {
                // A projectile whose uid still holds a slot is ignored completely, with no
                // velocity change and no relayed hit.
                if(!hitObjectList.Exists(p => p.uid == attacker.UID.Value))
                {
                    var i = hitObjectList.FindIndex(p => p.uid == 0);
                    if(i < 0)
                    {
                        i = hitObjectList.Count;
                        hitObjectList.Add(new ProjectileInstance.UidTimer_s());
                    }
                    hitObjectList[i].uid = attacker.UID.Value;
                    hitObjectList[i].timer = Data.timeBetweenHits;

                    // Example with thresholds 10, 50 and 100: force 60 picks the 50 entry, and
                    // force 10 or 5 falls back to entry 0, because the test is strictly greater.
                    var forceHit = Data.hitByForce[0];
                    foreach(var fh in Data.hitByForce)
                    {
                        if(hit.force > fh.force)
                        {
                            forceHit = fh;
                        }
                    }

                    // Example: contactSpeed2d 4, damageToSpeedFactor 2, force 3,
                    // forceToSpeedFactor 1 gives max(8, 12) = 12.
                    var hitSpeed = Fix.Max(hit.contactSpeed2d * Data.damageToSpeedFactor, hit.force * hit.contactSpeed2d * Data.forceToSpeedFactor);
                    if((hit.attackFlags & AttackFlagEnum.is_thrown_weapon) != 0)
                    {
                        hitSpeed = hitSpeed * Data.thrownWeaponMultiplier;
                    }
                    // Example: maxVelocity 20, |velocity| 15, maxVelocityPerHit 10 gives a cap of
                    // max(20, 25) = 25, so a fast ball can still be pushed harder.
                    var maxSpeed = Fix.Max(Data.maxVelocity, Fix.Abs(velocity) + Data.maxVelocityPerHit);
                    // Pushes away from the attacker; when both x values are equal, the sign is
                    // negative.
                    velocity += Fix.Min(hitSpeed, maxSpeed) * (Position.x > attacker.Position.x ? Fix._1 : -Fix._1);

                    // The relayed hit starts at the ball's height, adds no blood, cannot kill
                    // instantly and carries the attacker's uid.
                    var args = forceHit.hit.MakeAttackArgs(this, Position + new FixVec3(0, 0, Data.fixtureHeight), 0, attacker.UID.Value);
                    args.addBloodStage = BloodStageEnum.none;
                    args.instantDeathAllow = false;
                    args.sendAffiliation = true;
                    args.level_forces_applier = level_throw_forces_applier;

                    // Each enabled body that overlaps the ball gets the hit, with the ball itself
                    // as source.
                    for(var i_body = 0; i_body < level.body_count; ++i_body)
                    {
                        var body = level.body_at(i_body);
                        if(Overlaps(body) && body.enabled)
                        {
                            body.receive_hit(this, Position + new FixVec3(0, 0, Data.fixtureHeight), args);
                        }
                    }
                }
            }
        }
    }

    public sealed override void update_hits()
    {
        foreach(var hitObject in hitObjectList)
        {
            if(hitObject.uid > 0)
            {
                // The timer is decremented before the test, so a timer of 3 frees its slot on the
                // third call.
                if(--hitObject.timer <= 0)
                {
                    hitObject.timer = 0;
                    hitObject.uid = 0;
                }
            }
        }
    }

    public bool IsNoHitVelocity
    {
        get
        {
            // Below 2 units the ball counts as still, and draw hides the edge markers.
            return Fix.Abs(velocity) < 2;
        }
    }

    public bool IsSlowdownMode
    {
        get
        {
            // True while any projectile still holds a cooldown slot.
            return hitObjectList.Exists((p) => p.uid > 0);
        }
    }

    public sealed override void update()
    {
        if(enabled)
        {
            update_hits();

            Fix friction;

            if(velocity != 0)
            {
                // With drag in 0.5..1, friction is between -0.25 and 0 times velocity; velocity 10
                // and drag 0.8 give friction -1, and drag 1 gives no slowdown.
                friction = velocity * (Data.drag - 1) / 2;
                velocity += friction * RenderTimeStep.fix_seconds;
                // Uses the velocity already reduced this frame; y and z are left unchanged.
                Position = new FixVec3(Position.x + velocity * RenderTimeStep.fix_seconds, Position.y, Position.z);
            }
        }
    }

    public sealed override void draw(RenderStyleEnum a = RenderStyleEnum.normal, bool b = false)
    {
        var sprite = Data.sprite.Asset;

        // The sprite animates at twice the frame time and is placed at the ball's height.
        sprite.update(RenderTimeStep.fix_seconds * 2, Position + new FixVec3(0, 0, Data.fixtureHeight), Direction);
        sprite.draw();
        // Red for HitBox at the ball's height, blue for HurtBox at ground level, both as debug
        // quads.
        level.draw_quad_3d(Base.Color.red, HitBox, Position + new FixVec3(0, 0, Data.fixtureHeight), Direction, false);
        level.draw_quad_3d(Base.Color.blue, HurtBox, new FixVec3(Position.xy, 0), Direction, false);

        // While moving, blue markers show the ball's height at the left and right camera bounds.
        if(!IsNoHitVelocity)
        {
            level.draw_face_camera(1, new Vec3(BallPosition).set_x(level.Camera.FloatBounds.min_x), new Vec3(0, 300, 0), Base.Color.blue);
            level.draw_face_camera(1, new Vec3(BallPosition).set_x(level.Camera.FloatBounds.max_x), new Vec3(0, 300, 0), Base.Color.blue);
        }
    }
}
