/*
 * Tests for the GUI node tree: data objects build instance trees with new_instance, update runs
 * each node's components against the shared gui_context and current game screen, and draw_root
 * renders through a SpriteBatch. The cases cover visibility and colour switches, highlight,
 * spinner and star-offset components, localised text with inline images, cutscene keyframes and
 * menu scrolling. gui_context, Time.frameTime and the translator are static, so the class runs in
 * the "game state" collection and some tests reset what they change.
 */
using System.Collections.Generic;
using System.Reflection;
using BeatThemAll.MetaGame;
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;
using static BeatThemAll.Tests.TestAssets;

namespace BeatThemAll.Tests
{
    [Collection("game state")]
    public class GuiTests
    {
        sealed class ChallengeScreen : MenuScreen
        {
            public float progress;
            /// <summary>
            /// Every challenge reports the same progress field, so a star component's offset can be
            /// set by one number.
            /// </summary>
            public override float getChallengeProgress(int challengeId) => progress;
        }

        sealed class GuiScreen : GameScreen
        {
            public GuiScreen(GuiNodeInstance gui) { guiInstance = gui; }
        }

        /// <summary>
        /// Reads a non-public instance field by reflection; the scroll tests use it to read the
        /// components' private scrollValue.
        /// </summary>
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Wraps one component in a 1×1 quad, builds it and runs one update of dt, so the asserts
        /// see the component's effect after one frame.
        /// </summary>
        static GuiNodeInstance Node(GuiComponentData component, float dt = 0f)
        {
            var node = new GuiQuadData { size = new Vec2(1, 1), componentArray = new[] { component } }.new_instance();
            node.update(dt);
            return node;
        }

        [Fact]
        public void TreeIsInstantiatedAndItsComponentsRunEachFrame()
        {
            var quad = new GuiQuadData { size = new Vec2(8, 8), componentArray = new GuiComponentData[] { new GuiHideIftrueData { value = new[] { GuiValueEnum.isCreatingLobby } } } };
            var cutscene = new GuiCutsceneData { cutsceneGlobalDuration = 60, cutsceneTrackArray = new GuiCutsceneData.CutsceneTrack[0] };
            var root = (GuiContainerInstance)new GuiContainerData { childArray = new GuiNodeData[] { quad, cutscene } }.new_instance();

            Assert.IsType<GuiQuadInstance>(root.childArray[0]);
            // Building the tree links each child to its parent container.
            Assert.Same(root, root.childArray[1]._parent);
            Assert.IsType<GuiHideIfTrueInstance>(root.childArray[0].componentArray[0]);

            gui_context.gameScreen = new GameScreen();
            gui_context.isCreatingLobby = true;
            // The same 0.25 s reaches the cutscene child through root.update, so its accumulated
            // time is 0.25 after one frame.
            Time.frameTime = 0.25f;
            root.update(Time.frameTime);
            Assert.True(root.childArray[0]._isHidden);
            Assert.Equal(0.25f, ((GuiCutsceneInstance)root.childArray[1]).accumulatedTime);

            // The hide component reads gui_context on each update, so clearing the flag shows the
            // quad again on the next frame.
            gui_context.isCreatingLobby = false;
            root.update(Time.frameTime);
            Assert.False(root.childArray[0]._isHidden);
        }

        [Fact]
        public void RootDrawsItsChildrenInsideTheScissor()
        {
            using var game = new Game();
            var manager = new GraphicsDeviceManager(game);
            ((IGraphicsDeviceManager)manager).CreateDevice();
            var device = game.GraphicsDevice;
            using var target = new RenderTarget2D(device, 32, 32);
            device.SetRenderTarget(target);
            device.Clear(Color.Black);

            // The red quad covers pixels 4 to 11 on both axes; the scissor, 8 wide, keeps only x
            // below 8, so pixel (5, 5) is red, (10, 5) is black though inside the quad, and (20,
            // 20) is outside both.
            var quad = new GuiQuadData { position = new Vec2(4, 4), size = new Vec2(8, 8), color = Color_s.red };
            // The root's anchor is its drawing scale.
            var data = new GuiContainerData { anchor = new Vec2(1, 1), childArray = new GuiNodeData[] { quad },
                componentArray = new GuiComponentData[] { new GuiScissorData { scissorRect = new Rect_s { width = 8, height = 32 } } } };
            var root = data.new_instance();
            var batch = new SpriteBatch(device);
            gui_context.init(batch);
            batch.Begin(SpriteSortMode.Immediate, rasterizerState: GameGlobals.guiRasterizerState);
            data.draw_root(ref root);
            batch.End();
            // After draw_root the device's scissor is back to the whole 32×32 target.
            Assert.Equal(new Rectangle(0, 0, 32, 32), device.ScissorRectangle);
            device.SetRenderTarget(null);

            var pixels = new Color[32 * 32];
            target.GetData(pixels);
            Assert.Equal(Color.Red, pixels[5 * 32 + 5]);
            Assert.Equal(Color.Black, pixels[5 * 32 + 10]);
            Assert.Equal(Color.Black, pixels[20 * 32 + 20]);
            gui_context.init(null);
        }

        [Fact]
        public void ComponentsSetTintSelectionSpinAndStarOffset()
        {
            var screen = new ChallengeScreen { currentMenuEntryId = 2, play_animations = false };
            gui_context.gameScreen = screen;

            gui_context.onlinePlayerCount = 1;
            gui_context.isCreatingLobby = true;
            // Both values hold at first, and the later state's green is used; once only isOnline
            // holds, the first state's red is.
            var colorSwitch = new GuiColorSwitchData { colorStateArray = new[] {
                new GuiColorSwitchData.ColorState { value = GuiValueEnum.isOnline, color = Color_s.red },
                new GuiColorSwitchData.ColorState { value = GuiValueEnum.isCreatingLobby, color = Color_s.green } } };
            Assert.Equal(Color_s.green, Node(colorSwitch).Color);
            gui_context.isCreatingLobby = false;
            Assert.Equal(Color_s.red, Node(colorSwitch).Color);

            gui_context.playerId = 0;
            screen.players[0] = new PlayerBase();
            // The node is hidden until the player in slot playerId is validated.
            Assert.True(Node(new GuiHideIfNotCharacterValidatedData())._isHidden);
            screen.players[0].validated = true;
            Assert.False(Node(new GuiHideIfNotCharacterValidatedData())._isHidden);

            // Entry 2 is the selected one: after 0.05 s it is sky blue and moved to x = 10, while
            // entry 1 stays white.
            var selected = Node(new GuiHighlightIfSelectedData { menuEntryId = 2 }, 0.05f);
            Assert.Equal(Color_s.skyBlue, selected.Color);
            Assert.Equal(10f, selected._quad.position.x, 3);
            Assert.Equal(Color_s.white, Node(new GuiHighlightIfSelectedData { menuEntryId = 1 }, 0.05f).Color);

            var spinnerData = new GuiQuadData { size = new Vec2(1, 1), componentArray = new GuiComponentData[] { new GuiSpinnerData { roationSpeed = 2f } } };
            var spinner = spinnerData.new_instance();
            spinner.update(0.5f);
            screen.play_animations = true;
            // The spin is applied when drawn with play_animations on: rotation equals the engine's
            // total time times the roationSpeed of 2.
            spinnerData.draw_root(ref spinner);
            Assert.Equal(GuiComponentInstance.engineTime.totalTime * 2f, spinner._rotation, 3);

            var star = new StarInfo();
            star.objectiveProgressList.list.Add(new ObjectiveProgress());
            star.objectiveProgressList.list.Add(new ObjectiveProgress());
            screen.struggleProgressionManager.starList.Add(star);
            screen.progress = 0.5f;
            // Two objectives of 10 px: progress -1..1 spans -10..10.
            Assert.Equal(5f, Node(new GuiXOffsetWithStarIdData { starId = 0, maxBarSize = 10 })._quad.position.x, 3);
            // Once the star can no longer be won, the node takes failedColor.
            star.isStarAvailable = false;
            Assert.Equal(Color_s.red, Node(new GuiChallengeStarColorData { starId = 0, winnableColor = Color_s.green, failedColor = Color_s.red }).Color);
        }

        [Fact]
        public void TextIsLocalizedMeasuredAndPlacesItsImages()
        {
            translator.localization = new LocalizationData { textByIdByLanguage = new Dictionary<string, Dictionary<string, string>> {
                { "en", new Dictionary<string, string> { { "GREETING", "Hello [0] world" } } } } };
            // No art for the sprite font: a blank placeholder of the TTF size, 20 high, 10 wide.
            var font = new MetaFont { spritefont = new AssetRef_s<SpriteFontProxy>("Assets/Fonts/missing.spritefont"), fontArray = new[] { new MetaFont.LocalFont_s { ttfPointSize = 20 } } };
            var icon = new SpriteData { size = new IntVec2 { x = 30, y = 30 } };
            var data = new GuiTextData { text = "GREETING", font = Asset("gui-tests/font", font),
                imageArray = new GuiTextData.Insertable[] { new GuiTextData.Insertable.Sprite { spriteRef = Asset("gui-tests/icon", icon) } } };
            var text = (GuiTextInstance)data.new_instance();

            // The localised text is the table's English string in upper case, with its [0] marker
            // kept.
            Assert.Equal("HELLO [0] WORLD", text.LocalizedText);
            // 15 characters of a 10-wide, 20-high placeholder give a 150 by 20 size.
            Assert.Equal(new Vec2(150, 20), text.LocalSize);
            // "HELLO WORLD" without its marker is 110 wide; left to right, the image starts at
            // 110 - (150 - 110).
            var image = text.ImageLocations[0];
            Assert.Equal(70f, image.x);
            Assert.Equal(1f, image.z);
            // A key the table lacks comes back as the key itself.
            Assert.Equal("MISSING", translator.get_localized_string("MISSING"));
        }

        [Fact]
        public void CutsceneInterpolatesKeyframesThenFinishesOrLoops()
        {
            // One offset track moves from (0, 0) at time 0 to (10, 20) at time 60, linearly.
            var track = new GuiCutsceneData.CutsceneTrack { OffsetKeyframeArray = new[] {
                new GuiCutsceneData.Keyframe.Offset { Time = 0, positionOffset = new Vec2(0, 0) },
                new GuiCutsceneData.Keyframe.Offset { Time = 60, positionOffset = new Vec2(10, 20), easeType = CurveKeyTypeEnum.linear } } };
            var data = new GuiCutsceneData { cutsceneGlobalDuration = 120, cutsceneTrackArray = new[] { track } };
            var cutscene = (GuiCutsceneInstance)data.new_instance();
            // With selfHandleTiming set, each update(data, null) advances the cutscene by
            // Time.frameTime.
            cutscene.selfHandleTiming = true;

            Time.frameTime = 0.25f;
            cutscene.update(data, null);
            // After 0.25 s the offset is a quarter of the way, (2.5, 5), which fits keyframe times
            // counted at 60 per second: 0.25 s is time 15 of 60.
            Assert.Equal(new Vec2(2.5f, 5f), (Vec2)track._blendedKeyframe[(int)GuiCutsceneData.TrackTypeEnum.offset].Value);
            for (var i = 0; i < 3; i++) cutscene.update(data, null);
            Assert.Equal(new Vec2(10, 20), (Vec2)track._blendedKeyframe[(int)GuiCutsceneData.TrackTypeEnum.offset].Value);
            for (var i = 0; i < 5; i++) cutscene.update(data, null);
            // Four updates, 1 s, reach the last keyframe; five more bring the total to 2.25 s,
            // past the 120-unit (2 s) duration, so the cutscene is finished.
            Assert.True(cutscene.isCutsceneFinished);

            data.loop = true;
            var looping = (GuiCutsceneInstance)data.new_instance();
            looping.selfHandleTiming = true;
            Time.frameTime = 0.75f;
            for (var i = 0; i < 4; i++) looping.update(data, null);
            Assert.False(looping.isCutsceneFinished);
            // Looping at 0.75 s per update, four updates are 3 s, which wraps once around the 2 s
            // duration and leaves 1 s accumulated.
            Assert.Equal(1f, looping.accumulatedTime);
        }

        [Fact]
        public void MenuScrollEasesToTheSelectedEntry()
        {
            // The menu has three entry instances to scroll across.
            var menu = new MenuScreen { guiMenuEntriesInstances = new GuiNodeInstance[3] };
            gui_context.gameScreen = menu;
            var plain = Node(new GuiOneScrollableChildByMenuEntryData { scrollSpeed = 1f, scrollCurveType = CurveKeyTypeEnum.SIN2 });
            MenuScreen.previousScrollValue = 0f;
            menu.scrollValue = 2f;
            var endless = Node(new GuiEndlessScrollMenuEntryData { scrollSpeed = 1f, scrollCurveType = CurveKeyTypeEnum.SIN2 });

            // Each component is updated right after menu.scrollValue is set to the value it should
            // see: 0 for the plain one, 2 for the endless one.
            menu.currentScrollMenuEntryId = 1;
            menu.scrollValue = 0f;
            plain.update(0.5f);
            menu.scrollValue = 2f;
            endless.update(0.5f);
            // sin² eases halfway at half the scroll time: one entry of 3 units, and 0 to 2.
            Assert.Equal(1.5f, Field<float>(plain.componentArray[0], "scrollValue"), 3);
            Assert.Equal(1f, Field<float>(endless.componentArray[0], "scrollValue"), 3);

            menu.scrollValue = 0f;
            plain.update(0.5f);
            menu.scrollValue = 2f;
            endless.update(0.5f);
            endless.update(0.5f);
            // After another half second the plain scroll has reached its entry at 3, and after two
            // more updates the endless one rests at 2.
            Assert.Equal(3f, Field<float>(plain.componentArray[0], "scrollValue"), 3);
            Assert.Equal(2f, Field<float>(endless.componentArray[0], "scrollValue"), 3);
        }

    }
}
