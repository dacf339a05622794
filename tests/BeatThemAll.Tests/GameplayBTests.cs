/*
 * Builds small pieces of gameplay state by hand, then calls each object's own update, receive_hit
 * or setup methods and asserts on the resulting positions, life values and lists. The helpers all
 * share the static game.state. NewLevel replaces game.state with one empty level, so each test
 * that needs a level calls it before creating bodies. Body and Projectile then add objects to that
 * level's lists, where hit lookups and uid references search for them. A few tests instead start
 * from a fresh GameState and go through spawn_level and advance_one_frame.
 */
using System.Collections.Generic;
using System.Reflection;
using BeatThemAll.Gameplay;
using CommonLib;
using Xunit;
using static BeatThemAll.Tests.TestAssets;

namespace BeatThemAll.Tests
{
    /// <summary>
    /// xUnit runs tests in the same named collection one after another, which these tests need
    /// because game.state and LevelInstance.level are static and every test overwrites them.
    /// </summary>
    [Collection("game state")]
    public class GameplayBTests
    {
        /// <summary>
        /// Unit x direction passed as the hit direction to every receive_hit call below.
        /// </summary>
        static readonly Vec3 Right = new Vec3(1, 0, 0);

        /// <summary>
        /// Creates a level with every list empty and installs it as the only level of a new game
        /// state, dropping whatever the previous test left there.
        /// </summary>
        static LevelState NewLevel()
        {
            var level = new LevelState { cameraList = new List<Camera>(), characterList = new List<Character>(), physicalObjectList = new List<PhysicalObjectBase>(), robotList = new List<RobotInstance>() };
            // Later reads through game.state and LevelInstance.level (camera viewport, survival
            // state, uid lookups) only see this level after this assignment.
            game.state = new GameState { levelStateList = new List<LevelState> { level } };
            return level;
        }

        /// <summary>
        /// Puts a body at (x, 0, 0), sets its life, and registers it in physicalObjectList, which
        /// is where uid references, spawner lookups and area damage are expected to find it.
        /// </summary>
        static T Body<T>(LevelState level, T body, int x, Fix life) where T : PhysicalObjectBase
        {
            body.init_position(new FixVec3(x, 0, 0));
            body.life = life;
            level.physicalObjectList.Add(body);
            return body;
        }

        /// <summary>
        /// Only damages is set; force, contact speed and attack flags keep their defaults unless a
        /// test builds the hit itself.
        /// </summary>
        static CharacterData.Hit Hit(int damages) => new CharacterData.Hit { damages = damages };

        /// <summary>
        /// Registers projectile data under "gb/&lt;name&gt;.prj" with the given hit, and starts
        /// hitObjectList empty so the projectile can be constructed without a null list.
        /// </summary>
        static ProjectileInstance Projectile(string name, CharacterData.Hit hit = null) => new ProjectileInstance { dataRef = Asset("gb/" + name + ".prj", new ProjectileData { hit = hit }), hitObjectList = new List<ProjectileInstance.UidTimer_s>() };

        [Fact]
        public void CameraFollowsItsTargetWithDampingAndRebuildsTheProjection()
        {
            var level = NewLevel();
            var camera = new Camera { position = new FixVec3(0, 0, 0), sizeY = 300, gotoTarget = new Camera.Target { position = new FixVec2(100, 50), sizeY = 300, dampingFactor = (Fix)0.5, characterTrackingOffset = new FixVec2(10, 0) } };
            level.cameraList.Add(camera);

            // One update from x 0 toward a target at x 100 with damping 0.5 is expected to land
            // near x 50.
            camera.update();

            // Half way to the target (damping 0.5); y stays, the zoom eases toward the target's.
            Assert.InRange(camera.position.x.FloatValue, 49f, 51f);
            Assert.Equal(0f, camera.position.y.FloatValue);
            Assert.Equal(300f, camera.sizeY.FloatValue, 2);
            // The viewport height equals the camera's sizeY of 300.
            var viewport = LevelInstance.level._viewport;
            Assert.InRange(viewport.Position.x, 0.73f, 0.77f);
            Assert.Equal(300f, viewport.Size.y, 3);
            // M11 equal to 2 divided by the viewport width means the orthographic projection maps
            // the view's width onto the clip range of -1 to 1.
            Assert.Equal(2f / viewport.Size.x, LevelInstance.level._proj_mat.m.M11, 4);

            // While gotoNoneSmoothingTimer runs, the camera lands on the target at once.
            camera.gotoNoneSmoothingTimer = 1;
            camera.update();
            Assert.Equal(100f, camera.position.x.FloatValue, 2);
            Assert.Equal(50f, camera.position.y.FloatValue, 2);

            // A single player tracking enemies leans toward the nearest one, 20 units to the right.
            game.state.playerStateArray = new PlayerState_s[1];
            // playerId 0 marks the human player; Constants.noPlayerId marks the enemy the camera
            // may track.
            var player = new Character { playerId = 0 };
            var enemy = new Character { playerId = Constants.noPlayerId };
            player.init_position(new FixVec3(100, 50, 0));
            enemy.init_position(new FixVec3(120, 50, 0));
            level.characterList.AddRange(new[] { player, enemy });
            camera.gotoTarget.trackAnyEnemy = true;
            // With offsetFactor 1 and the player at x 100, the enemy at x 120 is expected to pull
            // the camera partway, to between 110 and 120.
            camera.offsetFactor = 1;
            camera.update();
            Assert.InRange(camera.position.x.FloatValue, 110f, 120f);
        }

        [Fact]
        public void FrameAdvanceScrollsTheLevelsCameraOntoThePlayers()
        {
            var state = new GameState { levelStateList = new List<LevelState>(), playerStateArray = new PlayerState_s[0] };
            game.state = state;
            // spawn_level builds the level from empty LevelData; Assert.Single checks that it
            // creates exactly one camera.
            state.spawn_level(Asset("gb/empty.level", new LevelData()));
            var level = state.ActiveLevelState;
            var camera = Assert.Single(level.cameraList);
            var one = new Character { playerId = 0 };
            var two = new Character { playerId = 1 };
            var enemy = new Character { playerId = Constants.noPlayerId };
            one.init_position(new FixVec3(380, 100, 0));
            two.init_position(new FixVec3(420, 120, 0));
            enemy.init_position(new FixVec3(900, 0, 0));
            // The enemy far away at x 900 does not pull the camera here; only the two players
            // count.
            level.characterList.AddRange(new[] { one, two, enemy });

            // A jump of more than 50 units with no tracking offset: centred on the players' middle.
            state.advance_one_frame(null, false);
            // The players at x 380 and 420 have their middle at x 400.
            Assert.Equal(400f, camera.position.x.FloatValue, 1);
            Assert.Equal(135f, camera.position.y.FloatValue, 1);
            // The left edge at 160 lies 240 units left of the centre at 400, the same half width
            // as the drawer test below.
            Assert.Equal(160f, camera.LevelSpaceBounds.min.x, 1);

            // Moving player one from 380 to 400 shifts the middle to 410, and the camera is
            // expected to follow it in a single frame.
            one.init_position(new FixVec3(400, 100, 0));
            state.advance_one_frame(null, false);
            Assert.Equal(410f, camera.position.x.FloatValue, 1);
        }

        [Fact]
        public void BallIsPushedAwayFromAProjectileOnceUntilItsSlotCoolsDown()
        {
            var level = NewLevel();
            // timeBetweenHits of 2 is the number of updates before the same projectile uid can hit
            // again; drag 0.5 slows the ball between hits.
            var data = new BallData { hitByForce = new[] { new BallData.ForceHit_s { hit = Hit(0) } }, damageToSpeedFactor = (Fix)0.5, forceToSpeedFactor = (Fix)0.01, maxVelocity = 30, maxVelocityPerHit = 15, thrownWeaponMultiplier = 2, drag = (Fix)0.5, timeBetweenHits = 2 };
            var ball = Body(level, new BallInstance { dataRef = Asset("gb/ball.ball", data), hitObjectList = new List<ProjectileInstance.UidTimer_s>() }, 10, 1);
            var stone = Projectile("stone", Hit(1));
            stone.uid = 7;
            var strike = new CharacterData.Hit { force = 20, contactSpeed2d = 10 };

            // Calling twice with the same stone (uid 7) is expected to give the push of only one
            // hit, because the second call comes before the cooldown.
            ball.receive_hit(stone, strike, Right);
            ball.receive_hit(stone, strike, Right);
            Assert.Equal(5f, ball.velocity.FloatValue, 2);

            // One update moves the ball right and drag brings its velocity below 5.
            ball.update();
            Assert.True(ball.Position.x > 10 && ball.velocity < 5);
            // After a second update the cooldown of 2 has passed, so the same stone pushes again
            // and velocity climbs past 9.
            ball.update();
            ball.receive_hit(stone, strike, Right);
            Assert.True(ball.velocity > 9);

            // A thrown weapon multiplies the push, which the cap then limits.
            var knife = Projectile("knife", Hit(1));
            knife.uid = 8;
            // The knife has a different uid (8), so it is not blocked by the stone's cooldown.
            ball.receive_hit(knife, new CharacterData.Hit { force = 100, contactSpeed2d = 40, attackFlags = AttackFlagEnum.is_thrown_weapon }, Right);
            Assert.InRange(ball.velocity.FloatValue, 39.5f, 40.5f);
        }

        [Fact]
        public void DestroyableTakesHitsThenBreaksAndSpawnsItsProjectile()
        {
            var level = NewLevel();
            var data = new DestroyableObjectData { maxLife = 10, projectileToSpawnWhenDestroyed = Asset("gb/shards.prj", new ProjectileData()) };
            // The crate sits at x 5 with a life of 10.
            var crate = Body(level, new DestroyableObjectInstance { dataRef = Asset("gb/crate.object", data) }, 5, 10);
            var stone = Projectile("rock");

            // Projectiles are ignored until the object has been on screen.
            crate.receive_hit(stone, Hit(4), Right);
            Assert.Equal(10f, crate.life.FloatValue);
            crate.hasEnteredTheScreenOnce = true;
            // 10 - 4 = 6 leaves the crate alive, and no projectile has been spawned yet.
            crate.receive_hit(stone, Hit(4), Right);
            Assert.True(crate.alive);
            Assert.Single(level.physicalObjectList);

            // 6 - 7 = -1 destroys the crate, which adds the shards projectile as the second
            // physical object at the crate's x of 5.
            crate.receive_hit(stone, Hit(7), Right);
            Assert.False(crate.alive);
            Assert.Equal(5f, Assert.IsType<ProjectileInstance>(level.physicalObjectList[1]).Position.x.FloatValue);
            // A hit on an already destroyed crate leaves life at -1.
            crate.receive_hit(stone, Hit(7), Right);
            Assert.Equal(-1f, crate.life.FloatValue);
        }

        [Fact]
        public void DamageAreaGrowsAndHitsEachBodyInsideOnce()
        {
            var level = NewLevel();
            // The radius grows from 1 to 5 over growDuration 10, then holds for idleDuration 20.
            var data = new DamageAreaData { growDuration = 10, idleDuration = 20, ellipseRadiusMin = new FixVec2(1, 1), ellipseRadiusMax = new FixVec2(5, 5), hit = Hit(3) };
            // timer 30 is growDuration 10 plus idleDuration 20, and it counts down by one per
            // update.
            var area = Body(level, new DamageAreaInstance { dataRef = Asset("gb/fire.area", data), timer = 30, spriteList = new List<AnimatedSprite>(), teamId = 1 }, 0, 1);
            var victim = Body(level, new PhysicalObjectBase { teamId = 2 }, 2, 10);
            var ally = Body(level, new PhysicalObjectBase { teamId = 1 }, 0, 10);

            // After one of ten grow steps the radius is 1 + 4 × 1/10 = 1.4.
            area.update();
            Assert.Equal(29, area.timer);
            Assert.InRange(area.radius.x.FloatValue, 1.3f, 1.5f);
            // The victim at x 2 is still outside a radius of 1.4.
            Assert.Equal(10f, victim.life.FloatValue);

            // After six updates in all the radius passes 2 and reaches the victim, which loses 3
            // only once (10 to 7) over those updates; the ally shares the area's teamId 1, so it
            // is spared even though it sits at the centre.
            for (var i = 0; i < 5; ++i)
                area.update();
            Assert.True(area.radius.x > 2);
            Assert.Equal(7f, victim.life.FloatValue);
            Assert.Equal(10f, ally.life.FloatValue);
        }

        [Fact]
        public void DecorTreeIsIndexedDepthFirstAndParented()
        {
            var b = new DecorObject.Sprite { Name = "b" };
            var sub = new DecorObject.Group { Name = "sub", childArray = new DecorObject[] { b } };
            var a = new DecorObject.Sprite { Name = "a" };
            var root = new DecorObject.Group { Name = "root", childArray = new DecorObject[] { a, sub } };
            // root holds sprite a and group sub, and sub holds sprite b.
            var decor = new DecorData { _groupArray = new[] { root } };

            decor.initialize();
            // The expected order puts group sub and its child b before sprite a, although a comes
            // first in root's childArray.
            Assert.Equal(new[] { "root", "sub", "b", "a" }, decor.AllObjects.ConvertAll(o => o.Name));

            var instance = new DecorInstance(decor);
            // AllChildren keeps childArray order and includes nested children after their group.
            Assert.Equal(new DecorObject[] { a, sub, b }, root.AllChildren);
            Assert.Same(sub, b._parent);
            Assert.Equal(new DecorObject[] { root, sub }, b._parentArray);
            // b is child 1 of root's array (sub), then child 0 of sub.
            Assert.Equal(new[] { 1, 0 }, b._indexList);
            Assert.Same(b, instance.objectArray[3].decorObject);
        }

        [Fact]
        public void LifeDamageHealFreezeAndDeathRunOnce()
        {
            NewLevel();
            var body = new PhysicalObjectBase();
            // Starts at life 10; the subtraction leaves 6 and starts a hit freeze.
            body.life_init(10);

            body.life_substract(4, UiEventTypeEnum.damage, null);
            Assert.Equal(Constants.hitFreezeDuration, body.hitFreezeTimer);
            // The timer is cleared so the next assertion shows that healing also starts a hit
            // freeze.
            body.hitFreezeTimer = 0;
            // 6 + 3 = 9.
            body.life_add(3, UiEventTypeEnum.healing);
            Assert.Equal(9f, body.life.FloatValue);
            Assert.Equal(Constants.hitFreezeDuration, body.hitFreezeTimer);

            // Overkill is kept, and a dead body takes no more damage.
            body.life_substract(12, UiEventTypeEnum.damage, null);
            body.life_substract(5, UiEventTypeEnum.damage, null);
            Assert.Equal(-3f, body.life.FloatValue);

            // A frozen body keeps its place until the freeze runs out.
            body.speed = new FixVec3(2, 0, 0);
            body.update();
            Assert.Equal(0f, body.Position.x.FloatValue);
            // Six more updates are expected to end the freeze and allow exactly one step of 2.
            for (var i = 0; i < 6; ++i)
                body.update();
            Assert.Equal(2f, body.Position.x.FloatValue);
        }

        [Fact]
        public void ComboCountsEveryHitAndOnlyStepEndsForTheBonus()
        {
            NewLevel();
            var attacker = new Character();
            var state = attacker.CharacterState;
            // stepEnd is indexed by the current combo step: only step 1 is true, and step 5 lies
            // past the end of the array.
            state.attackComboCounter = new TimedComboData();
            state.curAttackBonus = new AttackBonusData { stepEnd = new[] { false, true } };
            var target = new PhysicalObjectBase();
            target.life_init(100);

            // Every hit adds to hitCount (3) and costs 1 life (100 to 97); only the hit made on
            // step 1 adds to curAttackHitCountForCombo.
            foreach (var step in new[] { 0, 1, 5 })
            {
                state.curAttackComboStep = step;
                target.receive_hit(attacker, Hit(1), Right);
            }

            Assert.Equal(3, state.attackComboCounter.hitCount);
            Assert.Equal(1, state.curAttackHitCountForCombo);
            Assert.Equal(97f, target.life.FloatValue);
        }

        [Fact]
        public void ThrownWeaponPassesItsAndItsPickupsBuffsButNotNoBonus()
        {
            NewLevel();
            // The thrown weapon carries 3 and noBonus, and its pickup carries 5 and 3.
            var thrown = new ThrownPickup { dynamicBonusIdList = new List<int> { 3, Constants.noBonus.steamApiId }, Pickup = new PickupInstance { dynamicBonusIdList = new List<int> { 5, 3 } } };
            var target = new PhysicalObjectBase();

            // The result keeps the duplicate 3 and drops noBonus.
            thrown.add_current_bonuses_to_target_dynamic_bonuses(target);

            // Sorting makes the check independent of the order in which the two lists were merged.
            target.dynamicBonusIdList.Sort();
            Assert.Equal(new[] { 3, 3, 5 }, target.dynamicBonusIdList);
        }

        [Fact]
        public void BelowZeroIsCheckedOnTheObjectsFrameSlotAndThenStays()
        {
            NewLevel();
            var body = new PhysicalObjectBase { uid = 1 };

            // uid 1 is checked on frame slot 2 of 6.
            game.state.framesElapsed = 1;
            Assert.False(body.IsBelowZero);
            game.state.framesElapsed = 2;
            // Frame 3 is not this object's slot, yet the result stays true once it was found on
            // frame 2.
            Assert.True(body.IsBelowZero);
            game.state.framesElapsed = 3;
            Assert.True(body.IsBelowZero);
        }

        [Fact]
        public void FoodHealsAndAWeaponIsEquippedAndControlled()
        {
            NewLevel();
            var character = new Character();
            character.life_init(20);
            // A life gain of 5 takes life from 20 to 25, above the value given to life_init.
            new PickupInstance { pickupDataRef = Asset("gb/apple.pickup", new PickupData { lifeGain = 5 }) }.apply_effects(character);
            Assert.Equal(25f, character.life.FloatValue);

            var bat = new WeaponData { maxLife = 8 };
            var pickup = new PickupInstance { pickupDataRef = Asset("gb/bat.pickup", new PickupData { weapon = bat }) };
            // A pickup with weapon data puts that weapon in hand with a life equal to maxLife 8.
            pickup.apply_effects(character);
            var state = character.CharacterState;
            Assert.Same(bat, state.weaponInHandRef.weaponDataRef.weapon);
            Assert.Equal(8f, state.weaponInHandRef.life.FloatValue);

            character.hitFreezeTimer = 3;
            // Weapon control takes the 30 as its limited-use timer and the weapon's life of 8 as
            // uses left, and clears any running hit freeze.
            pickup.start_weapon_control(character, 30, 0);
            Assert.Equal(8f, state.weaponInHandLifeInitValue.FloatValue);
            Assert.Equal(30f, state.weaponControl.limited_use_timer.FloatValue);
            Assert.Equal(8f, state.weaponControl.uses_left.FloatValue);
            Assert.Equal(0f, character.hitFreezeTimer.FloatValue);

            // A weapon without a life of its own breaks on its first use.
            new PickupInstance { pickupDataRef = Asset("gb/bottle.pickup", new PickupData { weapon = new WeaponData() }) }.apply_effects(character);
            Assert.Equal(1f, state.weaponInHandRef.life.FloatValue);
        }

        [Fact]
        public void ProjectileMovesByVelocityPlusAHalvingForwardSpeedUnlessFrozen()
        {
            var level = NewLevel();
            // Velocity 2 is applied every update, and forward speed 8 is added on top and halves
            // after each use.
            var arrow = Body(level, Projectile("arrow"), 0, 1);
            arrow.velocity = new FixVec3(2, 0, 0);
            arrow.speed = new FixVec3(8, 0, 0);

            // First update: 0 + 2 + 8 = 10.
            arrow.update();
            Assert.Equal(10f, arrow.Position.x.FloatValue);
            // Second update: 10 + 2 + 4 = 16.
            arrow.update();
            Assert.Equal(16f, arrow.Position.x.FloatValue);

            arrow.hitFreezeTimer = 1;
            // A frozen update does not move the arrow and does not advance timer, which stays at 2
            // from the two earlier updates.
            arrow.update();
            Assert.Equal(16f, arrow.Position.x.FloatValue);
            Assert.Equal(2, arrow.timer);

            // Facing left, the forward speed (2) goes against the velocity.
            arrow.sprite.flipX = true;
            // Flipped: 16 + 2 - 2 = 16, the forward speed having halved again to 2.
            arrow.update();
            Assert.Equal(16f, arrow.Position.x.FloatValue);
        }

        [Fact]
        public void RobotBuildsItsPartsWalksByItsKeyframesAndTakesHits()
        {
            var level = NewLevel();
            // Each part uses a sprite with no animations.
            var sprite = Asset("gb/robot_part.spr", new AnimatedSpriteData { animationArray = new AnimatedSpriteData.Animation[0] });
            RobotData.RobotPartData Part(string name, int life) => new RobotData.RobotPartData { Name = name, spriteData = sprite, life = life };
            // The position key at time 0 sets x to 1, and the hit key at time 2 is reached partway
            // through the 4-frame walk.
            var walk = new RobotAnimation.PartAnimation { keyframeArray = new RobotAnimation.Keyframe[] { new RobotAnimation.Keyframe.PosKey { Time = 0, position = new FixVec3(1, 0, 0) }, new RobotAnimation.Keyframe.HitKey { Time = 2 } } };
            Asset("gb/boss.robot", new RobotData
            {
                partArray = new[] { Part("body", 30), Part("legL", 10), Part("legR", 10) },
                jointArray = new[] { new RobotData.RobotJointData { endPartName = "legL", joint = sprite } },
                animationArray = new[] { new RobotAnimation { Name = "idle", duration = 10, partAnimArray = new RobotAnimation.PartAnimation[0] }, new RobotAnimation { Name = "walk", duration = 4, partAnimArray = new[] { walk, walk, walk } } },
                hitArray = new[] { Hit(5) },
            });
            // Creating the robot adds its parts to physicalObjectList in partArray order, so body
            // is entry 0 and legL entry 1.
            var robot = new RobotInstance("gb/boss.robot", new FixVec3(0, 0, 0), 0);
            level.robotList.Add(robot);

            var body = Assert.IsType<RobotPartInstance>(level.physicalObjectList[0]);
            Assert.Equal(3, robot.partUidArray.Length);
            Assert.Equal("body", body.PartName);
            Assert.Single(robot.jointArray);
            // Index 1 is walk, which is expected to be playing right after construction.
            Assert.Equal(1, robot.animId);

            robot.update();
            Assert.Equal(1, robot.frame);
            Assert.Equal(1f, body.Position.x.FloatValue);
            // Four updates in all reach walk's duration of 4, passing the hit key at time 2 on the
            // way.
            for (var i = 0; i < 3; ++i)
                robot.update();
            Assert.True(robot.IsAnimFinished);
            Assert.NotNull(body.HitKey);

            // A hit on a part hurts the body and shakes each joint (one effect per joint).
            var leg = (RobotPartInstance)level.physicalObjectList[1];
            // Each leg hit takes 12 from the body's 30: after two hits 30 - 24 = 6, and the third
            // takes it below zero and breaks the robot.
            leg.receive_hit(null, Hit(12), Right);
            leg.receive_hit(null, Hit(12), Right);
            Assert.Equal(6f, body.life.FloatValue);
            // One joint gives one effect, even after two hits.
            Assert.Single(robot.jointFxList);
            Assert.False(robot.isBroken);
            leg.receive_hit(null, Hit(12), Right);
            Assert.True(robot.isBroken);

            robot.play_animation("idle", true);
            Assert.Equal(0, robot.animId);
            // An animation name that is not in animationArray throws.
            Assert.Throws<System.InvalidOperationException>(() => robot.play_animation("dance", true));
        }

        [Fact]
        public void LevelObjectsFindTheirSceneRenameTheLevelAndResolveUids()
        {
            var level = NewLevel();
            var spawner = new LevelObject.PhysicalObjectSpawner { id = 12 };
            var scene = new LevelObject.Group { id = 2, groupType = LevelObject.Group.GroupTypeEnum.scene, childArray = new LevelObject[] { spawner } };
            var inner = new LevelObject.Group { id = 3, groupType = LevelObject.Group.GroupTypeEnum.permanent };
            var autoStart = new LevelObject.Group { id = 1, groupType = LevelObject.Group.GroupTypeEnum.permanent, childArray = new LevelObject[] { scene } };
            var data = new LevelData { groupArray = new[] { autoStart } };
            foreach (var o in new LevelObject[] { spawner, scene, inner, autoStart })
                o.ParentLevelData = data;
            (scene._parentGroup, inner._parentGroup, spawner._parentGroup) = (autoStart, scene, inner);
            level.levelDataRef = Asset("gb/stage.level", data);

            // RootGroup walks up past the permanent group inner to the nearest scene group, and a
            // scene is its own root.
            Assert.Same(scene, spawner.RootGroup);
            Assert.Same(scene, scene.RootGroup);
            Assert.Equal(1, spawner.sceneId);
            // Naming the top group names the level data, while the scene keeps its own name.
            autoStart.Name = "Docks";
            scene.Name = "Pier";
            Assert.Equal("Docks", data.Name);
            Assert.Equal("Pier", scene.Name);

            // spawnerId 12 is looked up among the level data's objects, and uid 40 is found
            // through physicalObjectList.
            var crate = Body(level, new DestroyableObjectInstance { spawnerId = 12, uid = 40 }, 0, 1);
            Assert.Same(spawner, crate.Spawner);
            Assert.Same(crate, new PhysicalObjectRef_s<DestroyableObjectInstance>(40).Value);
            // uid 0 resolves to nothing, and a body of another type under the same uid does not
            // match.
            Assert.Null(new PhysicalObjectRef_s<DestroyableObjectInstance>(0).Value);
            Assert.Null(new PhysicalObjectRef_s<BallInstance>(40).Value);
        }

        [Fact]
        public void SurvivalSpawnFindsItsEnemyOnlyDuringItsWave()
        {
            var level = NewLevel();
            var brute = new SurvivalEnemy();
            // Sets up category 0 holding two enemies, with brute second.
            LevelInstance.level.SurvivalState.enemyCategoryArray = new[] { new SurvivalEnemyCategoryData { enemyArray = new[] { new SurvivalEnemy(), brute } } };
            level.survivalWaveId = 3;
            try
            {
                // (0, 1) is expected to pick brute, but only while waveId matches the level's
                // survivalWaveId of 3.
                Assert.Same(brute, new SEvInstSpawnEnemy { waveId = 3, enemyId = new SurvivalEnemyId_s(0, 1) }.Enemy);
                Assert.Null(new SEvInstSpawnEnemy { waveId = 2, enemyId = new SurvivalEnemyId_s(0, 1) }.Enemy);
            }
            finally
            {
                // SurvivalState belongs to the static level, so it is reset here even when an
                // assertion fails.
                LevelInstance.level.SurvivalState.enemyCategoryArray = null;
            }
        }

        /// <summary>
        /// Records its name in a shared log when drawn, so the order of the draw calls can be
        /// checked.
        /// </summary>
        sealed class Drawn : ISortedDrawable
        {
            readonly List<string> log;
            readonly string name;
            public float DrawOrder { get; }
            public Drawn(List<string> log, string name, float order) => (this.log, this.name, DrawOrder) = (log, name, order);
            public void draw(RenderStyleEnum renderStyle, bool alwaysVisible = false) => log.Add(name);
        }

        [Fact]
        public void DrawerDrawsEachListFurthestFirstKeepingTiesInOrder()
        {
            NewLevel();
            var log = new List<string>();
            var drawer = new GameDrawer();

            drawer.begin(new Camera());
            // Items are added in the order near, tieA, far, tieB, with tieA and tieB sharing order
            // 5.
            foreach (var (name, order) in new[] { ("near", 1f), ("tieA", 5f), ("far", 9f), ("tieB", 5f) })
                drawer.add_gameplay_plane(new Drawn(log, name, order));
            drawer.add_underlay(new Drawn(log, "sky", 0));
            drawer.end(0.016f);

            // The underlay comes first, then planes in descending DrawOrder, with the tie kept in
            // the order it was added.
            Assert.Equal(new[] { "sky", "far", "tieA", "tieB", "near" }, log);
            Assert.Equal(5, drawer.drawCount);

            var flash = Asset("gb/flash.feedback", new FeedbackData());
            drawer.play_full_screen_effect(ref flash);
            Assert.Equal(1, drawer.FullScreenEffectCount);
        }

        /// <summary>
        /// Captures GameDrawer.ViewTopLeft during its draw call.
        /// </summary>
        sealed class SeesView : ISortedDrawable
        {
            public Vec2 viewTopLeft = new Vec2(-1, -1);
            public float DrawOrder => 0;
            public void draw(RenderStyleEnum renderStyle, bool alwaysVisible = false) => viewTopLeft = GameDrawer.ViewTopLeft;
        }

        [Fact]
        public void DrawerDrawsTheListsFromItsCamerasTopLeftCorner()
        {
            NewLevel();
            var drawer = new GameDrawer();
            var drawn = new SeesView();

            // A view height of 270 and a half width of 240 put the top-left at (300 - 240, 135 -
            // 135) = (60, 0).
            drawer.begin(new Camera { position = new FixVec3(300, 135, 270), sizeY = 270 });
            drawer.add_gameplay_plane(drawn);
            drawer.end(0.016f);

            Assert.InRange(drawn.viewTopLeft.x, 59f, 61f);
            Assert.InRange(drawn.viewTopLeft.y, -1f, 1f);
            // After end, ViewTopLeft is back to zero.
            Assert.Equal(Vec2.zero, GameDrawer.ViewTopLeft);
        }

        [Fact]
        public void LevelStartSpawnsPlacedPickupsAndDestroyablesThatTheFrameAdvanceUpdates()
        {
            // Each object sprite has one animation with a single runtime frame.
            var sprite = Asset("gb/object.spr", new AnimatedSpriteData { animationArray = new[] { new AnimatedSpriteData.Animation { runtimeFrameArray = new AnimatedSpriteData.RuntimeFrame_s[1] } } });
            var food = Asset("gb/food.pickup", new PickupData { spriteRef = sprite });
            var box = Asset("gb/box.object", new DestroyableObjectData { spriteRef = sprite, maxLife = 10 });
            // Only spawners 2 and 4 have spawnAtMapStart, so pickup spawner 3 creates nothing when
            // the level starts.
            var scene = new LevelObject.Group { childArray = new LevelObject[] {
                new LevelObject.PickupSpawner { id = 2, position = new FixVec2(320, 135), pickupDataRef = food, spawnAtMapStart = true },
                new LevelObject.PickupSpawner { id = 3, pickupDataRef = food },
                new LevelObject.PhysicalObjectSpawner { id = 4, position = new FixVec2(400, 135), objectDataRef = box, spawnAtMapStart = true } } };
            var state = new GameState { levelStateList = new List<LevelState>(), playerStateArray = new PlayerState_s[0] };
            game.state = state;

            state.spawn_level(Asset("gb/objects.level", new LevelData { groupArray = new[] { scene } }));
            var level = state.ActiveLevelState;
            var pickup = Assert.Single(level.pickupList);
            var destroyable = Assert.IsType<DestroyableObjectInstance>(Assert.Single(level.physicalObjectList));
            Assert.Equal(food, pickup.pickupDataRef);
            // The spawner's 2D position becomes a 3D position with z 0.
            Assert.Equal(new FixVec3(320, 135, 0), pickup.Position);
            Assert.Equal(4, destroyable.spawnerId);
            Assert.Equal(new FixVec3(400, 135, 0), destroyable.Position);
            Assert.True(destroyable.alive);
            Assert.NotEqual(0u, destroyable.uid);

            // One frame at speed 1 moves the box from x 400 to 401, which shows that
            // advance_one_frame updates bodies spawned by spawn_level.
            destroyable.speed = new FixVec3(1, 0, 0);
            state.advance_one_frame(null, false);
            Assert.Same(pickup, pickup.clipping_sprite_ptr);
            Assert.Equal(new FixVec3(401, 135, 0), destroyable.Position);
        }
    }
}
