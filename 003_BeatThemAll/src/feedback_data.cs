/*
 * Plays a FeedbackData asset in five contexts: a hit between two objects, a sprite, a physical
 * object, a world position, or the whole game. Each entry point returns early on an invalid asset
 * reference. The hit and sprite paths also skip when a participant is frozen: PauseLevel above 0
 * without UpdateWhenFreeze. The sound always plays first. After it come rumble, the full-screen
 * effect, particles or sprite effects, depending on the entry point.
 */
using BeatThemAll.Gameplay;
using CommonLib;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    public static class feedback_data
    {
        private static bool SilentMode
        {
            get
            {
                // Always false, so the check in play_on_animated_sprite never blocks sprite
                // effects.
                return false;
            }
        }

        private static void play_quake_on_gameplay(ref AssetRef_s<FeedbackData> fxData)
        {
            // Passes the whole FeedbackData reference on, not just the full-screen part.
            if (fxData.Asset.fullScreenEffectDataRef.IsNotNull)
                BeatThemAll.GameGraphics.com.play_full_screen_effect(fxData);
        }
        
        private static void spawn_particle(FeedbackData fxData, ref AssetRef_s<AnimatedSpriteData> particleSpriteRef, Vec3 pos, float depth, float startFrame, bool isBack = true)
        {
            // A missing sprite, or one with no animations, spawns nothing, so both particle fields
            // may stay empty.
            var sprite = particleSpriteRef.Get();
            if (sprite == null || sprite.animationArray.Length == 0)
                return;
            // Lives as long as one play of its first animation, from startFrame. Render layer 0 is
            // behind and 1 in front: on the back side the depth picks it (hit particles at depth 1
            // go in front, back particles at 0 behind), otherwise it is the front.
            int life = System.Math.Max(1, sprite.animationArray[0].Length - (int)startFrame);
            var random = System.Random.Shared;
            float distance = fxData.particleRandomDistance * (float)random.NextDouble();
            float distanceAngle = (float)(random.NextDouble() * System.Math.PI * 2.0);
            // The random offset stays in the x/y plane; z keeps the impact point's value.
            var position = new Vec3(pos.x + distance * (float)System.Math.Cos(distanceAngle), pos.y + distance * (float)System.Math.Sin(distanceAngle), pos.z);
            float rotation = fxData.particleBaseRotation + fxData.particleRandomRotation * (2.0f * (float)random.NextDouble() - 1.0f);
            var scale = fxData.particleScale * (1.0f + fxData.particleRandomScale * (2.0f * (float)random.NextDouble() - 1.0f));
            // Fade, velocity, colour and blend are fixed here. Only position, scale, rotation,
            // life and render layer come from the asset and the arguments.
            BeatThemAll.GameGraphics.com.spawn_particle(AnimatedParticlesManager.FadeEnum.none, ref particleSpriteRef, life, 0, position, scale, rotation, new Vec3(0, 0, 0), false, Color_s.White, AnimatedParticlesManager.BlendEnum.colorize, isBack ? (int)depth : 1);
        }

        private static void play_sound(ref AssetRef_s<FeedbackData> fxData, string type = null)
        {
            // The type "Loop" skips both the event state and the post.
            if (type == "Loop")
                return;

            // A null cue turns the state "" on, while post_event ignores the null, so nothing is
            // posted.
            audio.set_event_state(fxData.Asset.soundCueData ?? "", true);
            audio.post_event(fxData.Asset.soundCueData);
        }
        
        public static void play_for_hit(ref AssetRef_s<FeedbackData> fxData, PhysicalObjectBase giver, PhysicalObjectBase receiver, Vec3 pos, float force, float soundMin, float soundMax, string type = null)
        { 
            if (!fxData.IsValid)
                return;
            
            // && binds tighter than ||, so either a frozen giver or a frozen receiver aborts the
            // whole hit.
            if (giver != null && !giver.UpdateWhenFreeze && giver.PauseLevel > 0 || receiver != null && !receiver.UpdateWhenFreeze && receiver.PauseLevel > 0)
                return;

            play_sound(ref fxData, type);

            // Rumble for the giver, the receiver and everyone
            if (giver != null)
                rumble.play_rumble_for_player(giver.playerId, fxData.Asset.rumbleDataRef.ValueOrNull);
            if (receiver != null)
                rumble.play_rumble_for_player(receiver.playerId, fxData.Asset.receiverRumbleDataRef.ValueOrNull);
            // When global rumble data is set, it rewrites the layers of every controller and
            // replaces the giver and receiver rumbles just started. Null global data changes
            // nothing.
            rumble.play_rumble_globally(fxData.Asset.globalRumbleDataRef.ValueOrNull);
            play_quake_on_gameplay(ref fxData);

            // Particles
            if (config_loader.quality_preset_values[3] == 4)
            {
                spawn_particle(fxData.Asset, ref fxData.Asset.particleDataRef, pos, 1.0f, 0.0f);
                // isBack keeps its default of true, so depth 1 puts the hit particle in front and
                // depth 0 puts the back particle behind.
                spawn_particle(fxData.Asset, ref fxData.Asset.backParticleDataRef, pos, 0.0f, 0.0f);
            }
        }

        public static void play_on_animated_sprite(ref AssetRef_s<FeedbackData> fxData, AnimatedSprite animatedSprite, float force = 1.0f, PhysicalObjectBase giver = null, string type = null)
        {
            // Plays only the sound and the sprite effect; there is no rumble, full-screen effect
            // or particle.
            if (!fxData.IsValid || giver != null && !giver.UpdateWhenFreeze && giver.PauseLevel > 0)
                return;

            play_sound(ref fxData, type);

            // Sprite effects
            if (!SilentMode && fxData.Asset.spriteEffectData != null)
                animatedSprite.add_feedback(ref fxData);
        }

        public static void play_on_physical_object(ref AssetRef_s<FeedbackData> fxData, PhysicalObjectBase receiver, float force = 1.0f, string type = null)
        {
            // The receiver's freeze check happens here, because play_on_animated_sprite gets a
            // null giver and checks no object.
            if (!fxData.IsValid || receiver == null || !receiver.UpdateWhenFreeze && receiver.PauseLevel > 0)
                return;
            
            play_on_animated_sprite(ref fxData, receiver.sprite, force, null, type);
        }

        public static void play_at_position(ref AssetRef_s<FeedbackData> fxData, Vec3 pos, float depth, float force = 1.0f, bool isBack = true)
        {
            if (!fxData.IsValid)
                return;

            play_sound(ref fxData);

            // Particles
            spawn_particle(fxData.Asset, ref fxData.Asset.particleDataRef, pos, depth, 0.0f, false);
            play_quake_on_gameplay(ref fxData);
        }
        
        public static void play_globally(ref AssetRef_s<FeedbackData> fxData, float intensity = 1.0f)
        {
            if (!fxData.IsValid)
                return;

            // Plays sound, global rumble and the full-screen effect, with no particles or sprite
            // effects.
            play_sound(ref fxData);
            rumble.play_rumble_globally(fxData.Asset.globalRumbleDataRef.ValueOrNull);
            play_quake_on_gameplay(ref fxData);
        }
    }
}
