using BeatThemAll.Gameplay;
using CommonLib;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    public static class feedback_data
    {
        /// <summary>
        /// Always false, so sprite effects are gated only by spriteEffectData being non-null.
        /// </summary>
        private static bool SilentMode
        {
            get
            {
                return false;
            }
        }

        private static void play_quake_on_gameplay(ref AssetRef_s<FeedbackData> fxData)
        {

        }
        
        private static void spawn_particle(FeedbackData fxData, ref AssetRef_s<AnimatedSpriteData> cue, Vec3 pos, float depth, float startFrame, bool isBack = true)
        {
        }

        private static void log_sound(ref AssetRef_s<FeedbackData> fxData, string type = null)
        {
            // "Loop" returns before any event state is set.
            if (type == "Loop")
                return;

            var nameSubChars = "";

            audio.set_event_state(nameSubChars, true);
        }
        
        public static void play_for_hit(ref AssetRef_s<FeedbackData> fxData, PhysicalObjectBase giver, PhysicalObjectBase receiver, Vec3 pos, float force, float soundMin, float soundMax, string type = null)
        { 
            if (!fxData.IsValid)
                return;
            
            // && binds tighter than ||, so the hit is dropped if either side is non-null, paused
            // (PauseLevel > 0) and not allowed to update while paused.
            if (giver && !giver.updateWhenPaused && giver.PauseLevel > 0 || receiver && !receiver.updateWhenPaused && receiver.PauseLevel > 0)
                return;

            log_sound(ref fxData, type);

            // Particles
            if (config_loader.quality_preset_values[3] == 4)
            {
                spawn_particle(fxData.Asset, ref fxData.Asset.particleDataRef, pos, 1.0f, 0.0f);
                spawn_particle(fxData.Asset, ref fxData.Asset.backParticleDataRef, pos, 0.0f, 0.0f);
            }
        }

        public static void play_on_animated_sprite(ref AssetRef_s<FeedbackData> fxData, AnimatedSprite animatedSprite, float force = 1.0f, PhysicalObjectBase giver = null, string type = null)
        {
            // A null giver never blocks; only a non-null paused giver does.
            if (!fxData.IsValid || giver != null && !giver.updateWhenPaused && giver.PauseLevel > 0)
                return;

            log_sound(ref fxData, type);

            // Sprite effects
            if (!SilentMode && fxData.Asset.spriteEffectData != null)
                animatedSpriteEffectsManager.AddEffectTo(fxData.Asset.spriteEffectData, animatedSprite);
        }

        public static void play_on_physical_object(ref AssetRef_s<FeedbackData> fxData, PhysicalObjectBase receiver, float force = 1.0f, string type = null)
        {
            // A null receiver is rejected here before its animatedSprite is read. Giver is passed
            // as null, so the pause test is not repeated.
            if (!fxData.IsValid || receiver == null || !receiver.updateWhenPaused && receiver.PauseLevel > 0)
                return;
            
            play_on_animated_sprite(ref fxData, receiver.animatedSprite, force, null, type);
        }

        public static void play_at_position(ref AssetRef_s<FeedbackData> fxData, Vec3 pos, float depth, float force = 1.0f, bool isBack = true)
        {
            if (!fxData.IsValid)
                return;

            log_sound(ref fxData);

            // Particles
            spawn_particle(fxData.Asset, ref fxData.Asset.particleDataRef, pos, depth, 0.0f, false);
        }
        
        public static void play_globally(ref AssetRef_s<FeedbackData> fxData, float intensity = 1.0f)
        {
            if (!fxData.IsValid)
                return;
        }
    }
}
