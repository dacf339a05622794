/*
 * Tests of sprite animation and drawing, feedback effects, music state changes, the particle pool
 * and survival level generation, each building its data in memory instead of loading files. Ref
 * wraps an in-memory asset under a path through TestAssets.Asset, Anim and Sprite build animation
 * data with fixed frame counts, and Render draws into an offscreen 64x64 target whose pixels the
 * drawing tests inspect. Device creates one graphics device through a MonoGame Game on first use
 * and reuses it until it is disposed. The tests read and change static state such as
 * global.device, global_content.spriteBatch, AkSoundEngine's recorded events and states, and
 * rumble.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BeatThemAll.Gameplay;
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace BeatThemAll.Tests
{
    /// <summary>
    /// xUnit never runs tests of one collection in parallel, so sharing "game state" keeps this
    /// class's changes to static state from overlapping with other tests in that collection.
    /// </summary>
    [Collection("game state")]
    public class DataTests
    {
        /// <summary>
        /// Each test gives its assets their own path under Assets/test, so one test's asset is not
        /// handed out for another test's reference.
        /// </summary>
        static AssetRef_s<T> Ref<T>(T asset, string path) where T : class => TestAssets.Asset(path, asset);

        /// <summary>
        /// Every frame gets one drawing command that uses sprite; with the default, that command
        /// has no sprite data. The empty box array means the animation has no collision boxes.
        /// </summary>
        static AnimatedSpriteData.Animation Anim(string name, int frames, AssetRef_s<SpriteData> sprite = default)
        {
            var frameArray = new AnimatedSpriteData.RuntimeFrame_s[frames];
            for (int i = 0; i < frames; ++i)
                frameArray[i].drawingCommandArray = new[] { new AnimatedSpriteData.SpriteDrawingCommand_s { data = sprite } };
            return new AnimatedSpriteData.Animation { Name = name, runtimeFrameArray = frameArray, boxArray = new AnimatedSpriteData.Box_s[0] };
        }

        /// <summary>
        /// The tests count on these ids and lengths: animation 0 is "neutral" with 3 frames and
        /// animation 1 is "hit" with 2 frames.
        /// </summary>
        static AnimatedSprite Sprite(string path, AssetRef_s<SpriteData> quad = default)
        {
            var data = new AnimatedSpriteData { animationArray = new[] { Anim("neutral", 3, quad), Anim("hit", 2, quad) } };
            return new AnimatedSprite { dataRef = Ref(data, path) };
        }

        static Microsoft.Xna.Framework.Game game;
        static GraphicsDevice device;

        /// <summary>
        /// The device comes from a Game and a GraphicsDeviceManager whose CreateDevice is called
        /// directly, so no game loop has to run; a disposed device is replaced by a new Game and
        /// device.
        /// </summary>
        static GraphicsDevice Device()
        {
            if (device == null || device.IsDisposed)
            {
                game = new Microsoft.Xna.Framework.Game();
                var manager = new GraphicsDeviceManager(game);
                ((IGraphicsDeviceManager)manager).CreateDevice();
                device = game.GraphicsDevice;
            }
            return device;
        }

        // Draws into a 64x64 black target through global_content.spriteBatch.
        static Color[] Render(System.Action draw)
        {
            var target = new RenderTarget2D(Device(), 64, 64);
            // A batch made for an earlier, replaced device would draw to the wrong device, so it
            // is recreated whenever it is missing, disposed or bound to another device.
            if (global_content.spriteBatch == null || global_content.spriteBatch.IsDisposed || global_content.spriteBatch.GraphicsDevice != Device())
                global_content.spriteBatch = new SpriteBatch(Device());
            Device().SetRenderTarget(target);
            // The black clear means any non-black pixel afterwards came from draw.
            Device().Clear(Color.Black);
            global_content.spriteBatch.Begin();
            draw();
            global_content.spriteBatch.End();
            // The default target is restored before the pixels are read back.
            Device().SetRenderTarget(null);
            // GetData fills the array row by row, so the pixel at x, y is pixels[y * 64 + x].
            var pixels = new Color[64 * 64];
            target.GetData(pixels);
            return pixels;
        }

        /// <summary>
        /// One quad whose source and destination both cover size by size pixels from the origin; no
        /// texture is given.
        /// </summary>
        static SpriteData Quad(int size) => new SpriteData
        {
            size = new IntVec2(size, size),
            quadArray = new[] { new SpriteData.Quad_s { sourceRect = new IntRect_s(0, 0, size, size), destinationRect = new IntRect_s(0, 0, size, size) } },
        };

        [Fact]
        public void SpritePlaysOneShotToItsEndAndLoopsAround()
        {
            var sprite = Sprite("Assets/test/anim.spr");

            // Each update_animation(1.0f) advances one frame: after three steps through the
            // 2-frame "hit" one-shot, the sprite stays on its last frame, 1, and is marked
            // finished.
            sprite.play_animation_ex("hit", loop: false);
            for (int i = 0; i < 3; ++i)
                sprite.update_animation(1.0f);
            Assert.Equal(1, sprite.animationId);
            Assert.True(sprite.finished);
            Assert.Equal(1, sprite.DisplayedFrame);

            sprite.play_animation_ex("neutral", loop: true);
            // Four steps around the 3-frame looping "neutral" give frame 4 mod 3 = 1.
            for (int i = 0; i < 4; ++i)
                sprite.update_animation(1.0f);
            Assert.False(sprite.finished);
            Assert.Equal(1, sprite.DisplayedFrame);

            // With resetIfSame false, asking again for the animation already playing keeps the
            // current frame instead of restarting at 0.
            sprite.play_animation_ex("neutral", loop: true, resetIfSame: false);
            Assert.Equal(1, sprite.DisplayedFrame);

            // A name that only the owner's one-shot table holds is looked up in the data when looped.
            var owner = new Entity();
            // Id 1 is the "hit" entry of the data that Sprite builds.
            owner.animation_indices.infoByHashName[Entity.get_hash_name("hit")] = new Entity.AnimationInfo { animationEnum = (AnimationEnum)1 };
            sprite.self = owner;
            sprite.play_animation_if_exists("hit", loop: true);
            Assert.Equal(1, sprite.animationId);
        }

        [Fact]
        public void StandardOneShotGivesEachFrameAHurtBoxAndItsMirror()
        {
            // Two frames and four boxes give each frame a pair of boxes: a hurt box and its
            // mirror.
            var anim = Anim("neutral", 2);
            anim.boxArray = new AnimatedSpriteData.Box_s[4];
            var sprite = new AnimatedSprite { dataRef = Ref(new AnimatedSpriteData { animationArray = new[] { anim } }, "Assets/test/oneshot.spr") };

            sprite.InitializeStandardOneShot((AnimationEnum)0);
            // Box 2 starts the second pair and belongs to the frame at time 1.
            Assert.Equal(1, anim.boxArray[2].time);
            Assert.Equal(CollisionBoxEnum.invertedHurt, anim.boxArray[3].type);
            // The mirror box negates the hurt box's x range, so min and max swap sides: a box from
            // 2 to 5 mirrors to one from -5 to -2.
            Assert.Equal(-anim.boxArray[2].box.max.x, anim.boxArray[3].box.min.x);
            Assert.Equal(-anim.boxArray[2].box.min.x, anim.boxArray[3].box.max.x);

            // Too few boxes for its frames: the animation is left as it is.
            anim.boxArray = new AnimatedSpriteData.Box_s[3];
            // Three boxes are fewer than the two per frame that two frames need, so the boxes keep
            // their default values, which the assertion expects to read as hurt.
            sprite.InitializeStandardOneShot((AnimationEnum)0);
            Assert.Equal(CollisionBoxEnum.hurt, anim.boxArray[1].type);
        }

        [Fact]
        public void SpriteDrawsItsFrameThroughTheGlobalSpriteBatchWithABlankTextureForMissingArt()
        {
            // Device and reference sizes are set to the 64x64 size of the Render target.
            global.device.width = global.device.referenceWidth = 64;
            global.device.height = global.device.referenceHeight = 64;
            var sprite = Sprite("Assets/test/drawn.spr", Ref(Quad(8), "Assets/test/quad.spr"));
            // The 8x8 quad is placed at 16, 16, inside the target, so a drawn frame shows white
            // pixels.
            sprite.position = new FixVec3(16, 16, 0);

            var pixels = Render(() => sprite.draw(RenderStyleEnum.normal));
            Assert.Contains(pixels, p => p == Color.White);

            sprite.isVisible = false;
            // An invisible sprite draws nothing, leaving every pixel at the black clear colour.
            pixels = Render(() => sprite.draw(RenderStyleEnum.normal));
            Assert.DoesNotContain(pixels, p => p != Color.Black);
        }

        [Fact]
        public void SpriteDrawnWithAColourKeepsItAndMirrorsInPlace()
        {
            global.device.width = global.device.referenceWidth = 64;
            global.device.height = global.device.referenceHeight = 64;
            var sprite = Sprite("Assets/test/tinted.spr", Ref(Quad(8), "Assets/test/tinted_quad.spr"));
            var at = new Vec3(16, 16, 0);

            // Without an alpha, a 0..1 colour and a 0..255 one are drawn as they are.
            var pixels = Render(() => sprite.draw_ex(at, Vec2.zero, Color_s.White));
            Assert.Contains(pixels, p => p == Color.White);
            pixels = Render(() => sprite.draw_ex(at, Vec2.zero, new Color_s(255f, 0f, 0f, 255f)));
            // A colour given on the 0..255 scale still gives pure red, the same as a 0..1 colour
            // would.
            Assert.Contains(pixels, p => p == Color.Red);

            // Facing the other way, the frame is drawn over the same place.
            sprite.flipX = true;
            // Mirroring must produce exactly the same pixel array as the unmirrored red draw
            // above.
            Assert.Equal(pixels, Render(() => sprite.draw_ex(at, Vec2.zero, new Color_s(255f, 0f, 0f, 255f))));
        }

        [Fact]
        public void SpriteDataDrawsTheQuadTinted()
        {
            var pixels = Render(() => Quad(8).gui_draw(global_content.spriteBatch, new Vec2(4, 12), Vec2.one, Color_s.red));
            // Pixel 8, 8 falls inside the red quad drawn at 4, 12 and pixel 30, 30 falls outside
            // it.
            Assert.Equal(Color.Red, pixels[8 * 64 + 8]);
            Assert.Equal(Color.Black, pixels[30 * 64 + 30]);
        }

        /// <summary>
        /// Builds a feedback with sound cue "Play_" plus path, a sprite effect of the given
        /// duration that emits particles living 3 frames from a 2-frame sprite, and an inline
        /// rumble whose fat duration is 5.
        /// </summary>
        static AssetRef_s<FeedbackData> Feedback(string path, float duration)
        {
            var particle = new AnimatedSpriteData { animationArray = new[] { Anim("neutral", 2) } };
            return Ref(new FeedbackData
            {
                soundCueData = "Play_" + path,
                spriteEffectData = new AnimatedSpriteEffectData { duration = duration, emitParticles = true, particleLife = 3, particleSprite = Ref(particle, "Assets/test/p.spr") },
                globalRumbleDataRef = new AssetRefOrInline_s<ControllerRumbleData> { asset = new ControllerRumbleData { defaultRumble = new ControllerRumbleData.Rumble { fatDuration = 5 } } },
            }, "Assets/test/" + path + ".fx");
        }

        [Fact]
        public void FeedbackEffectOnASpriteEmitsUntilItsDurationThenLeaves()
        {
            var sprite = Sprite("Assets/test/effect.spr");
            sprite.play_animation_ex("neutral", loop: true);
            var fx = Feedback("effect", 0.1f);

            sprite.add_feedback_unique(ref fx);
            // Adding the same feedback a second time does not add a second effect.
            sprite.add_feedback_unique(ref fx);
            Assert.Single(sprite.effectList);
            var emitter = sprite.effectList[0].particleEmitterInstance;
            Assert.True(emitter.isValid);

            // Three frames at 30 per second are 0.1 s, which has not gone past the effect's 0.1 s
            // duration, so the effect stays.
            sprite.update_animation(3.0f);
            Assert.Single(sprite.effectList);
            sprite.update_animation(4.0f); // 7 frames = 0.23 s, past 0.1 s plus 3 frames of particle life
            Assert.Empty(sprite.effectList);
            Assert.False(emitter.isValid);

            // Removing a feedback destroys its emitter too.
            sprite.add_feedback_unique(ref fx);
            emitter = sprite.effectList[0].particleEmitterInstance;
            sprite.remove_feedback(ref fx);
            Assert.Empty(sprite.effectList);
            Assert.False(emitter.isValid);
        }

        [Fact]
        public void FeedbackPlaysItsSoundStateSpriteEffectAndRumble()
        {
            var sprite = Sprite("Assets/test/fed.spr");
            var fx = Feedback("fed", 1.0f);

            feedback_data.play_on_animated_sprite(ref fx, sprite);
            Assert.Contains("Play_fed", AkSoundEngine.postedEvents);
            Assert.Equal("On", AkSoundEngine.states["Play_fed"]);
            Assert.Single(sprite.effectList);

            // Playing globally starts the rumble on controller 0 with the fat duration of 5; reset
            // clears it so later tests start with no rumble.
            feedback_data.play_globally(ref fx);
            Assert.Equal(5, rumble.fatByController[0].duration);
            rumble.reset();

            var view = new GameDrawer();
            // play_at_position puts its particle in the current view's particle manager, so a view
            // is set first.
            BeatThemAll.GameGraphics.com.set_current_view(view);
            // The sprite effect's particle sprite is reused as the feedback's particle data.
            fx.Asset.particleDataRef = fx.Asset.spriteEffectData.particleSprite;
            feedback_data.play_at_position(ref fx, new Vec3(10, 20, 0), 0.0f);
            var particle = view.feedbackParticlesManager.animatedSprites[0];
            Assert.Equal(2, particle.life);
            Assert.Equal(10, (float)particle.position.x);
            // A schedulerId of 1 is the front layer, as the assertion's note says.
            Assert.Equal(1, particle.schedulerId); // front layer
        }

        [Fact]
        public void MusicStateChangesOnlyWhenItDiffers()
        {
            var output = new StringWriter();
            var previous = System.Console.Out;
            // Console output is captured to count the logged state changes; the finally block
            // restores the previous writer even if a call throws.
            System.Console.SetOut(output);
            try
            {
                audio.play_survival_music();
                audio.stop_survival_music();
                audio.stop_survival_music();
                audio.set_music_manager_state("Menus");
            }
            finally
            {
                System.Console.SetOut(previous);
            }
            // Of the four calls, only two log a change, to Survival and then to Menus: both stops
            // log nothing.
            var lines = System.Array.FindAll(output.ToString().Split('\n'), l => l.StartsWith("audio.set_music_manager_state"));
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("to:Survival", lines[0].Trim());
            Assert.EndsWith("to:Menus", lines[1].Trim());
        }

        [Fact]
        public void ParticlePoolReusesSlotsWhoseLifeRanOut()
        {
            // A pool of two slots: the third particle below is created while both slots still hold
            // life, so the two lives stay 2 and 6.
            var pool = new AnimatedParticlesManager(2);
            var sprite = Ref(new AnimatedSpriteData { animationArray = new[] { Anim("neutral", 4) } }, "Assets/test/particle.spr");
            var still = new Vec3(0, 0, 0);

            pool.create_particle(AnimatedParticlesManager.FadeEnum.none, ref sprite, 2, 0, still, Vec2.one, 0, still, false, Color_s.White, AnimatedParticlesManager.BlendEnum.colorize, 0);
            pool.create_particle(AnimatedParticlesManager.FadeEnum.fadeOut, ref sprite, 6, 0, still, Vec2.one, 0, still, false, Color_s.White, AnimatedParticlesManager.BlendEnum.colorize, 0);
            pool.create_particle(AnimatedParticlesManager.FadeEnum.none, ref sprite, 9, 0, still, Vec2.one, 0, still, false, Color_s.White, AnimatedParticlesManager.BlendEnum.colorize, 0);
            Assert.Equal(new[] { 2, 6 }, new[] { pool.animatedSprites[0].life, pool.animatedSprites[1].life });

            pool.update(1 / 30f);
            // One update takes 1 life from the unfaded particle (2 to 1) and 3 from the fading one
            // (6 to 3), and moves the animation to frame 1.
            Assert.Equal(new[] { 1, 3 }, new[] { pool.animatedSprites[0].life, pool.animatedSprites[1].life });
            Assert.Equal(1, pool.animatedSprites[0].DisplayedFrame);

            pool.update(1 / 30f);
            // After a second update both lives are 0, so the new particle takes slot 0 and starts
            // at frame 0.
            pool.create_particle(AnimatedParticlesManager.FadeEnum.none, ref sprite, 9, 0, still, Vec2.one, 0, still, false, Color_s.White, AnimatedParticlesManager.BlendEnum.colorize, 0);
            Assert.Equal(9, pool.animatedSprites[0].life);
            Assert.Equal(0, pool.animatedSprites[0].DisplayedFrame);

            // A fading life that its drain of 3 does not divide ends at 0 too, so its slot is free.
            pool.create_particle(AnimatedParticlesManager.FadeEnum.fadeOut, ref sprite, 5, 0, still, Vec2.one, 0, still, false, Color_s.White, AnimatedParticlesManager.BlendEnum.colorize, 0);
            // The fading life of 5 drops to 2, then to 0 rather than -1, while slot 0 goes from 9
            // to 8 to 7.
            pool.update(1 / 30f);
            pool.update(1 / 30f);
            pool.create_particle(AnimatedParticlesManager.FadeEnum.none, ref sprite, 4, 0, still, Vec2.one, 0, still, false, Color_s.White, AnimatedParticlesManager.BlendEnum.colorize, 0);
            Assert.Equal(4, pool.animatedSprites[1].life);

            // A firefly moving left or slower than 1 still loses its life.
            pool.animatedSprites[0].behavior = pool.animatedSprites[1].behavior = AnimatedParticlesManager.BehaviorEnum.fireFly;
            pool.animatedSprites[0].position = pool.animatedSprites[1].position = new FixVec3(100, 100, 0);
            pool.animatedSprites[0].velocity = new Vec3(-2, 0, 0);
            pool.animatedSprites[1].velocity = new Vec3(0.5f, 0, 0);
            pool.update(1 / 30f);
            // Slot 0 goes from 7 to 5 and slot 1 from 4 to 3 in this update.
            Assert.Equal(new[] { 5, 3 }, new[] { pool.animatedSprites[0].life, pool.animatedSprites[1].life });
        }

        [Fact]
        public void SurvivalCampaignQueuesBiomesSpreadsRankAndFillsDestroyables()
        {
            var weapon = new AssetRef_s<PickupData>("Assets/test/knife.pickup");
            var enemy = new SurvivalEnemy { characterDataRef = Ref(new CharacterData { rank = 4 }, "Assets/test/thug.chr") };
            // Each biome has two levels, may hold a boss and lists the knife as its weapon.
            SurvivalBiome Biome() => new SurvivalBiome
            {
                canBeBoss = true,
                weaponDataRefArray = new[] { weapon },
                levelArray = new[] { new SurvivalBiomeLevel(), new SurvivalBiomeLevel() },
            };
            var config = new SurvivalConfigData
            {
                biomeArray = new[] { Biome(), Biome(), Biome() },
                destroyableArray = new[] { new SurvivalDestroyable { probability = 1 } },
                destroyableCountArray = new[] { new SurvivalItemCount { count = 3, probability = 1 } },
                weaponCountByLevelArray = new[] { new SurvivalItemCount { count = 2, probability = 1 } },
                biomeWeaponPercentage = 100,
                healingItemCountArray = new SurvivalHealingItemCount[0],
                healingPickupOverrideArray = new SurvivalPickupOverride[0],
                totalEnemyRankPerLevel = 10,
                totalEnemyRankPerLevelIncPerLevelArray = new[] { new SurvivalTotalEnemyRankPerLevelIncPerLevel { startLevelId = 2, incPerLevel = 1 } },
                totalEnemyRankForFirstLevel = 8,
                altMusicProbabilityArray = new SurvivalAltMusicProbability[0],
                maxWavesPerLevel = 5,
                enemyCategoryArray = new[] { new SurvivalEnemyCategoryData { name = "thugs", enemyArray = new[] { enemy } } },
                waveArray = new[]
                {
                    new SurvivalWaveData { eventArray = new SurvivalEventData[] { new SEvDataSpawnEnemy { categoryName = "thugs", count = 2, groupId = 1 } } },
                    new SurvivalWaveData { isBoss = true, eventArray = new SurvivalEventData[] { new SEvDataSpawnEnemy { categoryName = "thugs", count = 1 } } },
                },
            };
            // The run is started with this config, a seeded generator and fakeRandomForTest before
            // the campaign generates any level.
            SurvivalRun.start(config, new RandomGenerator(3), new SurvivalRun.Settings { fakeRandomForTest = true });
            // nextBiomeIdList starts at biome 1 and one instance is added for each of the three
            // biomes.
            var campaign = new SurvivalCampaign { nextBiomeIdList = new List<int> { 1 } };
            for (int i = 0; i < 3; ++i)
                campaign.biomeById.Add(new SurvivalBiomeInstance());

            for (int i = 0; i < 3; ++i)
                campaign.generate_next_level();

            var levels = campaign.survivalLevelList;
            // Levels 0 and 1 of biome 1 are followed by a boss level of biome 0, and biome 2 is
            // left queued.
            Assert.Equal(new[] { 1, 1, 0 }, levels.ConvertAll(l => l.biomeId));
            Assert.Equal(new[] { 0, 1, 0 }, levels.ConvertAll(l => l.biomeLevelId));
            Assert.True(levels[2].isBoss);
            Assert.Equal(new List<int> { 2 }, campaign.nextBiomeIdList);
            // (0 + 11 * 2) over 2 levels: 11 each, nothing left over.
            Assert.Equal(11, campaign.totalRankReserve);
            Assert.Equal(0, levels[2].leftoverRank);
            // First level: 8 rank = one wave of two thugs (the same enemy, group 1) of rank 4.
            Assert.Equal(2, levels[0].waveList.Count);
            Assert.Equal(2, levels[0].waveList[1].eventList.Count);
            // Boss level: boss waves only, 11 rank = three waves of one thug.
            Assert.Equal(4, levels[2].waveList.Count);

            var destroyables = ((SEvInstSpawnDestroyables)levels[0].waveList[0].eventList[0]).destroyableList;
            // The destroyable count of 3 has probability 1, and with biomeWeaponPercentage at 100
            // two of them hold the knife, matching the weapon count of 2.
            Assert.Equal(3, destroyables.Count);
            Assert.Equal(2, destroyables.FindAll(d => d.pickupDataRef.path == weapon.path).Count);
        }

    }
}
