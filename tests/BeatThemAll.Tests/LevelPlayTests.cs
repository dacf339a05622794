using System.Linq;
using BeatThemAll.Gameplay;
using BeatThemAll.MetaGame;
using CommonLib;
using Xunit;

namespace BeatThemAll.Tests
{
    [Collection("game state")]
    public class LevelPlayTests
    {
        readonly Gameplay.com_to_meta_game.PlayerFrameInputs_s[] inputs;
        readonly LevelState level;
        readonly Character player;

        // The shipped start level as the program starts it, with player 1 joined.
        public LevelPlayTests()
        {
            MetaGameConfigData.instance = null;
            Helpers.session = new GameSession();
            Helpers.session.JoinSession(0);
            HighLevelGameState.current.gameMode = new GameMode.LevelTest { levelDataRef = new AssetRef_s<LevelData>("Assets/Levels/lvl_start.asset") };
            program.start_gameplay_session();
            inputs = game.inputsByPlayerId;
            level = game.LevelState;
            player = level.characterList.Single(c => c.IsPlayer);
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

            Frame(attack: true);
            for (int i = 0; i < 12; i++)
                Frame();
            Assert.Equal(6f, box.life.FloatValue);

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
            player.life_init(80);
            Frame(pickup: true);
            Assert.Equal(80f, player.life.FloatValue);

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
            for (int i = 0; i < 600 && player.life == player.MaxLife; i++)
                Frame();
            Assert.True(player.life < player.MaxLife);

            for (int i = 0; i < 300 && level.characterList.Contains(enemy); i++)
                Frame(attack: true);
            Assert.True(enemy.Dead);
            Assert.DoesNotContain(enemy, level.characterList);
            Assert.True(player.alive);
            program.exit_gameplay_session(false);
        }
    }
}
