/*
 * Unit tests for gameplay parts run outside the full game loop: behaviour-tree instancing, reset
 * and permanent update, AI steering, script functions and their logic combinators, pad input
 * turned into walking, and GameState.advance_one_frame. Tests build a bare LevelState inside a
 * GameState, install it as game.state, and set non-public fields by reflection where the asset
 * loader would. Statics such as game.state and game.character are shared, hence the "game state"
 * collection.
 */
using System.Collections.Generic;
using System.Reflection;
using BeatThemAll.Gameplay;
using CommonLib;
using Xunit;
using static BeatThemAll.Tests.TestAssets;

namespace BeatThemAll.Tests
{
    [Collection("game state")]
    public class GameplayATests
    {
        // Behaviour-tree data gets its children from the asset loader; set them as it would.
        static T WithChildren<T>(T data, params BtNodeData[] children) where T : BtNodeData
        {
            // Returns the same object, so a tree can be built in one nested expression, as in the
            // tests below.
            typeof(T).GetField("childArray", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(data, children);
            return data;
        }

        static GameState NewGame(out LevelState level)
        {
            level = new LevelState { characterList = new List<Character>(), physicalObjectList = new List<PhysicalObjectBase>(), pickupList = new List<PickupInstance>(), cameraList = new List<Camera>() };
            var state = new GameState { levelStateList = new List<LevelState> { level } };
            // The new state replaces any earlier game.state, which the code under test reads.
            game.state = state;
            return state;
        }

        static List<BtNodeInstance.BtNode_s> Children(BtNodeData data, BtNodeInstance instance)
        {
            // Each BtNode_s pairs a child's data with its instance, so tests can walk down the
            // tree through .data and .instance.
            var list = new List<BtNodeInstance.BtNode_s>();
            ((IBtNodeDataChildren)data).collect_children(list, instance);
            return list;
        }

        [Fact]
        public void ResetRootCreatesTheInstanceTreeOnceAndResetsIt()
        {
            var cooldown = WithChildren(new BtCooldownDecorator { initialCooldownDuration = 5 }, new BtWait());
            var root = WithChildren(new BtSequence(), new BtWait(), cooldown);

            BtNodeInstance instance = null;
            // The instance starts null, so this first reset_root must build the whole instance
            // tree, nested cooldown child included.
            root.reset_root(ref instance);

            var sequence = Assert.IsType<BtSequenceInstance>(instance);
            var children = Children(root, instance);
            Assert.IsType<BtWaitInstance>(children[0].instance);
            var cooldownInstance = Assert.IsType<BtCooldownDecoratorInstance>(children[1].instance);
            Assert.Equal(5, cooldownInstance.timer);
            Assert.IsType<BtWaitInstance>(Children(cooldown, cooldownInstance)[0].instance);

            sequence.childIndex = 2;
            cooldownInstance.timer = 0;
            // A second reset_root keeps every instance object, as the Same asserts show, but
            // resets its state: childIndex goes from 2 back to 0 and the cooldown timer from 0
            // back to its initial 5.
            root.reset_root(ref instance);
            Assert.Same(sequence, instance);
            Assert.Same(cooldownInstance, Children(root, instance)[1].instance);
            Assert.Equal(0, sequence.childIndex);
            Assert.Equal(5, cooldownInstance.timer);
        }

        [Fact]
        public void PermanentUpdateReachesNodesNestedInComposites()
        {
            var inner = new BtCooldownDecorator { initialCooldownDuration = 3 };
            var running = new BtCooldownDecorator { initialCooldownDuration = 3 };
            // The tree is a selector over a parallel holding the inner cooldown, then the running
            // cooldown, so the inner one is two composites deep.
            var root = WithChildren(new BtSelector(), WithChildren(new BtParallel(), inner), running);
            BtNodeInstance instance = null;
            root.reset_root(ref instance);
            var runningInstance = (BtCooldownDecoratorInstance)Children(root, instance)[1].instance;
            runningInstance.isUpdatingChild = true;

            // One permanent update reaches the inner cooldown through both composites and takes
            // its timer from 3 to 2, one per call.
            root.permanent_update_root(instance);

            var parallel = Children(root, instance)[0];
            Assert.Equal(2, ((BtCooldownDecoratorInstance)Children(parallel.data, parallel.instance)[0].instance).timer);
            // A cooldown whose child runs waits, unless updateTimerWhenChildRunning.
            Assert.Equal(3, runningInstance.timer);
        }

        /// <summary>
        /// A bare node instance over BtWait data whose only job is to make the protected walk and
        /// update_move helpers callable from the test.
        /// </summary>
        sealed class Steering : BtNodeInstanceBase<BtWait, Steering>
        {
            protected override void internal_reset(BtWait data) { }
            public void Walk(FixVec2 direction, Fix speed) => walk(direction, speed);
            public void UpdateMove(Character character) => update_move(character);
        }

        [Fact]
        public void AiWalkAndSmallMoveSteerTheControlledCharacter()
        {
            var chr = new Character { sprite = new AnimatedSprite() };
            chr.controller = new AiCharacterController { Character = chr };
            // The node takes its character from game.character while reset runs; the static is
            // cleared right after so nothing later depends on it.
            game.character = chr;
            var node = new Steering();
            node.reset(new BtWait());
            game.character = null;

            // Walking along (-3, 0) at speed 2 gives a wanted direction of (-2, 0), the direction
            // scaled to the speed, and turns the character to face Left.
            node.Walk(new FixVec2(-3, 0), 2);
            Assert.Equal(new FixVec2(-2, 0), chr.wantedMovement.direction);
            Assert.Equal(Directions.Left, chr.Behav.Direction);
            // A move with no x part, (0, 1), turns the character back to face Right.
            node.Walk(new FixVec2(0, 1), 1);
            Assert.Equal(Directions.Right, chr.Behav.Direction);

            var settings = new DifficultySettings();
            var small = new BehaviorSequence.Hitbox { ID = 7 };
            settings.smallMove.Char2d.Hitboxes.Add(small);
            NewGame(out var level);
            // The level's difficulty override carries one small-move 2D hitbox with ID 7, the one
            // update_move should hand out.
            level.levelDataRef = Asset("test/level_small_move", new LevelData { _challengeDirector = new LevelObject.ChallengeDirector { overrideDifficultySettings = settings } });
            var with2d = new BehaviorSequence.Hitbox { ID = 7, HasChar2dAttribs = true };
            var without2d = new BehaviorSequence.Hitbox { ID = 7 };
            chr.Behav.BehaviorSequence.Hitboxes.AddRange(new[] { with2d, without2d });

            // update_move gives the small move's hitbox only to the character's ID 7 hitbox that
            // has HasChar2dAttribs; the one without it keeps a null Char2d.
            node.UpdateMove(chr);

            Assert.Same(small, with2d.Char2d);
            Assert.Null(without2d.Char2d);
        }

        static Character NewCharacter(CharacterData data, string path)
        {
            var chr = new Character { dataRef = Asset(path, data), sprite = new AnimatedSprite() };
            chr.life_init(10);
            return chr;
        }

        [Fact]
        public void TryExecuteRunsTheScriptOnTheBodyAndEndsTheLevelEvent()
        {
            var state = NewGame(out var level);
            var script = new FunctionData.multiple
            {
                functionArray = new FunctionData[]
                {
                    new FunctionData.set_boss_mode(),
                    new FunctionData.set_display_train_warning { warning = FunctionData.set_display_train_warning.WarningEnum.far, active = true },
                },
            };

            // Running the multiple runs both entries on the body: boss mode turns on and the far
            // train warning shows, while sceneId stays 0 and no script function entry is left
            // pending.
            script.try_execute(new Character());
            Assert.True(state.bossMode && state.displayTrainWarningFar && game.ShouldDisplayWarningFar);
            Assert.Equal(0, level.sceneId);
            Assert.Null(LevelInstance.level.gameplay_state.current_script_function_entry);

            // With kind set to begin, the same call also moves the level's sceneId from 0 to 1.
            script.kind = FunctionEnum.begin;
            script.try_execute(new Character());
            Assert.Equal(1, level.sceneId);
        }

        [Fact]
        public void LogicFunctionsCombineTheirEntriesResults()
        {
            NewGame(out _);
            FunctionData yes = new FunctionData.set_boss_mode();
            FunctionData no = new FunctionData.not { function = yes };
            // Each run gets a fresh context with a new character and null for the other two
            // arguments, so no result carries over between runs.
            FunctionResultEnum Run(FunctionData f)
            {
                var c = new FunctionContext_s(new Character(), null, null);
                f.execute(ref c);
                return c.result;
            }

            // not turns a completing entry into failed; and completes only when all its entries
            // complete, or when any one does.
            Assert.Equal(FunctionResultEnum.failed, Run(no));
            Assert.Equal(FunctionResultEnum.failed, Run(new FunctionData.and { functionArray = new[] { yes, no } }));
            Assert.Equal(FunctionResultEnum.completed, Run(new FunctionData.and { functionArray = new[] { yes, yes } }));
            Assert.Equal(FunctionResultEnum.completed, Run(new FunctionData.or { functionArray = new[] { no, yes } }));
            Assert.Equal(FunctionResultEnum.failed, Run(new FunctionData.or { functionArray = new[] { no, no } }));
        }

        /// <summary>
        /// Counts its update calls, so the test can see which objects advance_one_frame updates.
        /// </summary>
        sealed class CountingObject : PhysicalObjectBase
        {
            public int updates;
            public override void update() => updates++;
        }

        [Fact]
        public void PadDirectionWalksThePlayersCharacter()
        {
            var state = NewGame(out var level);
            // Walk speed x is 4, and stance 1 scales it by one, so each frame of holding right
            // should move the character 4 along x.
            var dataRef = Asset("test/chr_walk", new CharacterData { walkSpeed = new FixVec2(4, 2), stanceArray = new[] { new CharacterData.Stance_s(), new CharacterData.Stance_s { walk_speed_coeff_f = Fix.One } } });
            var chr = new Character(ref dataRef, 0, FixVec3.zero, 0);
            level.characterList.Add(chr);
            var fill = typeof(MetaGame.program).GetMethod("fill_player_inputs", BindingFlags.NonPublic | BindingFlags.Static);
            var inputs = new com_to_meta_game.PlayerFrameInputs_s[1];
            // Pad 0 holds right for three frames; the flag is released after the loop so later
            // tests do not see it held.
            MetaGame.input.pad_state(0).right = true;
            for (int frame = 0; frame < 3; frame++)
            {
                var args = new object[] { inputs[0], 0 };
                fill.Invoke(null, args);
                // Invoke writes the filled struct back into args, so it is copied out of args[0]
                // before the frame is advanced.
                inputs[0] = (com_to_meta_game.PlayerFrameInputs_s)args[0];
                state.advance_one_frame(inputs, false);
            }
            MetaGame.input.pad_state(0).right = false;

            // Three frames at 4 per frame give x = 12; with no up or down held, y stays 0.
            Assert.Equal((Fix)12, chr.Position.x);
            Assert.Equal(Fix.Zero, chr.Position.y);
        }

        [Fact]
        public void AdvanceOneFrameUpdatesTheLevelsCharactersAndObjects()
        {
            var state = NewGame(out var level);
            // game.state is cleared first, so the assert below shows advance_one_frame installs
            // its own state.
            game.state = null;
            var chr = new Character { invincibleTimer = 2, hitStunTimer = 1 };
            var on = new CountingObject();
            var off = new CountingObject { enabled = false };
            level.characterList.Add(chr);
            level.physicalObjectList.AddRange(new PhysicalObjectBase[] { on, off });

            // One frame: FramesElapsed becomes 1, the invincible timer drops from 2 to 1 and the
            // hit stun from 1 to 0, the enabled object updates once and the disabled one not at
            // all, and game.character is null afterwards.
            state.advance_one_frame(null, false);

            Assert.Same(state, game.state);
            Assert.Equal(1, state.FramesElapsed);
            Assert.Equal(1, chr.invincibleTimer);
            Assert.Equal(0, chr.hitStunTimer);
            Assert.Equal(1, on.updates);
            Assert.Equal(0, off.updates);
            Assert.Null(game.character);

            // A second frame runs out the invincibility and, with true passed, sets isQuietMode, a
            // static that is turned off again right after.
            state.advance_one_frame(null, true);
            Assert.False(chr.Invincible);
            Assert.True(game.isQuietMode);
            game.isQuietMode = false;
        }
    }
}
