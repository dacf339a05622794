/*
 * Plays shipped level assets frame by frame through the gameplay loop and checks what happens with
 * the box, the food, the enemy, the projectile, the ball, the decor and the robot. Start ends any
 * running session, resets the shared session and game-mode state, then starts a LevelTest session.
 * It caches the game's input array, the level state and the one player character in fields. Frame
 * writes player 0's buttons into that cached array and advances one frame, so the helpers only
 * work after Start.
 */
using System.Linq;
using BeatThemAll.Gameplay;
using BeatThemAll.MetaGame;
using CommonLib;
using Xunit;

namespace BeatThemAll.Tests
{
    /// <summary>
    /// Shares the "game state" collection with the other test classes, so xUnit runs them one at a
    /// time over the same static program, game and session state.
    /// </summary>
    [Collection("game state")]
    public class LevelPlayTests
    {
        /// <summary>
        /// This is the game's own per-player input array, so Frame changes what the game reads by
        /// setting fields on index 0.
        /// </summary>
        Gameplay.com_to_meta_game.PlayerFrameInputs_s[] inputs;
        LevelState level;
        Character player;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts on the first level
        /// unless it calls Start again.
        /// </summary>
        public LevelPlayTests() => Start("Assets/Levels/lvl_start.asset");

        // A shipped level as the program starts it, with player 1 joined.
        void Start(string levelPath)
        {
            // Ends a session left running by an earlier test before the global state is reset.
            program.exit_gameplay_session(false);
            MetaGameConfigData.instance = null;
            Helpers.session = new GameSession();
            Helpers.session.JoinSession(0);
            // The level to play is passed through the current game mode before the session starts.
            HighLevelGameState.current.gameMode = new GameMode.LevelTest { levelDataRef = new AssetRef_s<LevelData>(levelPath) };
            program.start_gameplay_session();
            inputs = game.inputsByPlayerId;
            level = game.LevelState;
            // Single throws unless the level holds exactly one player character.
            player = level.characterList.Single(c => c.IsPlayer);
        }

        void BreakTheBox(DestroyableObjectInstance box)
        {
            // Puts the player 40 units to the left of the box on x, the same offset the other
            // attack tests use.
            player.init_position(box.Position - new FixVec3(40, 0, 0));
            // Attacks for at most 40 frames and stops as soon as the box dies, so later frame
            // counts start from the break.
            for (int i = 0; i < 40 && box.alive; i++)
                Frame(attack: true);
        }

        void Frame(bool attack = false, bool pickup = false)
        {
            inputs[0].AttackX = attack;
            inputs[0].PickupThrow = pickup;
            game.state.advance_one_frame(inputs, false);
        }

        [Fact]
        public void AttacksNextToTheBoxTakeItsLifeAndBreakIt()
        {
            var box = level.physicalObjectList.OfType<DestroyableObjectInstance>().Single();
            player.init_position(box.Position - new FixVec3(40, 0, 0));

            // One attack followed by 12 idle frames lets a single hit resolve, after which the
            // box's life must be 6.
            Frame(attack: true);
            for (int i = 0; i < 12; i++)
                Frame();
            Assert.Equal(6f, box.life.FloatValue);

            // Holding attack for 30 more frames must destroy the box: it is then neither alive nor
            // enabled.
            for (int i = 0; i < 30; i++)
                Frame(attack: true);
            Assert.False(box.alive);
            Assert.False(box.enabled);
            program.exit_gameplay_session(false);
        }

        [Fact]
        public void PickupButtonOverTheFoodHealsAndTakesIt()
        {
            var food = Assert.Single(level.pickupList);
            // Life is set to 80, below the maximum, so that healing shows.
            player.life_init(80);
            // Pressing pickup away from the food changes nothing, so life stays at 80.
            Frame(pickup: true);
            Assert.Equal(80f, player.life.FloatValue);

            // On the food's own position the same press heals 10, from 80 to 90, and removes the
            // food from the pickup list.
            player.init_position(food.Position);
            Frame(pickup: true);
            Assert.Equal(90f, player.life.FloatValue);
            Assert.Empty(level.pickupList);
            program.exit_gameplay_session(false);
        }

        [Fact]
        public void TheEnemyComesAndHitsThePlayerWhoBeatsIt()
        {
            var enemy = level.characterList.Single(c => c.IsEnemy);
            // Idles for up to 600 frames until the enemy lowers the player's life; the assert
            // fails if the enemy never lands a hit.
            for (int i = 0; i < 600 && player.life == player.MaxLife; i++)
                Frame();
            Assert.True(player.life < player.MaxLife);

            // Attacks for up to 300 frames and stops once the enemy is removed from the character
            // list.
            for (int i = 0; i < 300 && level.characterList.Contains(enemy); i++)
                Frame(attack: true);
            Assert.True(enemy.Dead);
            Assert.DoesNotContain(enemy, level.characterList);
            Assert.True(player.alive);
            program.exit_gameplay_session(false);
        }

        [Fact]
        public void BreakingTheBoxSendsOutItsProjectileAndItsDamageArea()
        {
            var box = level.physicalObjectList.OfType<DestroyableObjectInstance>().Single();
            BreakTheBox(box);
            // Breaking the box must leave exactly one projectile and one damage area in the object
            // list.
            var shard = level.physicalObjectList.OfType<ProjectileInstance>().Single();
            var area = level.physicalObjectList.OfType<DamageAreaInstance>().Single();
            var x = shard.Position.x;

            for (int i = 0; i < 15; i++)
                Frame();
            // After 15 frames the projectile is more than 30 units further along +x. After 90 more
            // frames the projectile and the area are both gone.
            Assert.True(shard.Position.x > x + 30);
            Assert.True(area.radius.x > 4);
            for (int i = 0; i < 90; i++)
                Frame();
            Assert.DoesNotContain(shard, level.physicalObjectList);
            Assert.DoesNotContain(area, level.physicalObjectList);
            program.exit_gameplay_session(false);
        }

        [Fact]
        public void TheBallMovesWhenTheBoxsProjectileHitsIt()
        {
            var ball = level.physicalObjectList.OfType<BallInstance>().Single();
            // The x position is read before the box breaks, so the check covers the breaking
            // frames plus 30 more.
            var x = ball.Position.x;
            BreakTheBox(level.physicalObjectList.OfType<DestroyableObjectInstance>().Single());
            for (int i = 0; i < 30; i++)
                Frame();
            Assert.True(ball.Position.x > x + 5);
            program.exit_gameplay_session(false);
        }

        [Fact]
        public void TheLevelsDecorIsBuiltAtItsStartAndDrawnBehindTheLevel()
        {
            var decor = game.DecorInstance;
            Assert.Same(level.levelDataRef.Get().decorDataRef.Get(), decor._data);
            var backdrop = decor._data.AllObjects.OfType<DecorObject.Sprite>().Single(s => s.Name == "backdrop");
            Frame();

            game.View.begin(level.cameraList[0]);
            game.View.add_objects();
            // underlayRenderableList is private to GameDrawer and is read by reflection, so
            // renaming that field breaks this test only at run time.
            var underlay = (System.Collections.Generic.List<ISortedDrawable>)typeof(GameDrawer).GetField("underlayRenderableList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game.View);
            Assert.Contains(backdrop, underlay);
            program.exit_gameplay_session(false);
        }

        [Fact]
        public void TheLastLevelsTriggerSpawnsTheRobotWhosePartsAnimateAndTakeHits()
        {
            // Replaces the constructor's session with one on the second stage.
            Start("Assets/Levels/lvl_stage2.asset");
            Assert.Empty(level.robotList);
            // The robot list is empty before any frame and holds one robot after the first frame,
            // so the spawn happens on that frame.
            Frame();
            Assert.Single(level.robotList);
            var parts = level.physicalObjectList.OfType<RobotPartInstance>().ToList();
            Assert.Equal(3, parts.Count);
            // Parts are taken by list order, with index 0 used as the body and index 1 as a moving
            // part, so the test depends on the order the parts enter the object list.
            var body = parts[0];
            var legX = parts[1].Position.x;
            for (int i = 0; i < 20; i++)
                Frame();
            Assert.NotEqual(legX, parts[1].Position.x);

            player.init_position(parts[1].Position - new FixVec3(40, 0, 0));
            // Attacks only on the first of 13 frames. The body's life must then drop below 40 even
            // though the player stands next to part 1.
            for (int i = 0; i < 13; i++)
                Frame(attack: i == 0);
            Assert.True(body.life < 40);
            program.exit_gameplay_session(false);
        }
    }
}
