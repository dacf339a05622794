/*
 * Routes gameplay-side graphics events to one shared GameDrawer that set_current_view stores in a
 * static field. Each call goes to whichever view was set most recently. Full-screen effects, wall
 * hits and score increases log a warning and do nothing while no view is set. Particle spawning,
 * the combo calls and the combo statistics read the view directly, so set_current_view must have
 * run first. add_affector hands each affector to the view and also, when one is assigned, to the
 * shared affectorList.
 */
using BeatThemAll.Gameplay;
using CommonLib;
using CommonLib.Utils;
using System;
using System.Runtime.CompilerServices;


namespace BeatThemAll.GameGraphics
{
    public static class com
    {
        /// <summary>
        /// Shared by every member and null until set_current_view runs. Only SilentMode,
        /// add_affector and the three warning methods check it for null before using it.
        /// </summary>
        static GameDrawer currentView;
        /// <summary>
        /// When assigned, it receives every affector passed to add_affector, whether or not a view
        /// exists; while null, nothing is recorded.
        /// </summary>
        public static ListOfStruct<GraphicsAffector_s> affectorList;

        /// <summary>
        /// Returns the stored view as it is, which is null before set_current_view runs.
        /// </summary>
        [Obsolete("Use game.View instead")]
        public static GameDrawer View
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return com.currentView;
            }
        }

        /// <summary>
        /// Replaces the view for all later calls; passing null makes the guarded methods warn and
        /// skip instead of drawing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void set_current_view(GameDrawer view)
        {
            com.currentView = view;
        }

        public static bool SilentMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reports false rather than failing when no view is set.
                return com.currentView != null && com.currentView.SilentMode;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void spawn_particle(AnimatedParticlesManager.FadeEnum fadeType, ref AssetRef_s<AnimatedSpriteData> sprite, int life, int animationId, Vec3 position, Vec2 scale, float direction, Vec3 speed, bool randomizeAngle, Color_s color, AnimatedParticlesManager.BlendEnum blendMode, int renderLayer)
        {
            // There is no view check here, so the view and its feedbackParticlesManager must
            // exist; the sprite reference is passed on by ref.
            com.currentView.feedbackParticlesManager.create_particle(fadeType, ref sprite, life, animationId, position, scale, direction, speed, randomizeAngle, color, blendMode, renderLayer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void play_full_screen_effect(AssetRef_s<FeedbackData> feedback)
        {
            if (com.currentView == null)
            {
                Diagnostics.ShowWarning("FSE added with no view initialized, aborting");
            }
            else
            {
                // This check runs after the view check, so an invalid feedback asset is dropped
                // silently while a missing view still logs the warning.
                if (!feedback.valid)
                    return;
                com.currentView.play_full_screen_effect(ref feedback);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void character_hits_wall(Vec3 position)
        {
            if (com.currentView == null)
            {
                Diagnostics.ShowWarning("character_hits_wall effect added with no view initialized, aborting");
            }
            else
            {
                // Only positions below zero on z reach the view: z = -0.5 draws the effect, while
                // z = 0.0 or z = 3.0 returns early.
                if (position.z >= 0.0f)
                    return;
                com.currentView.character_hits_wall(ref position);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void on_score_increased(int playerId, int amount, ScoreIncreaseReasonEnum reason, int comboLevel)
        {
            if (com.currentView == null)
            {
                Diagnostics.ShowWarning("on_score_increased with no view initialized, aborting");
            }
            else
            {
                com.currentView.on_score_increased(playerId, amount, reason, comboLevel);
            }
        }

        /// <summary>
        /// This and the other combo notifications forward without a view check, so they require a
        /// view to be set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void on_combo_increase()
        {
            com.currentView.on_combo_increased();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void on_combo_break()
        {
            com.currentView.on_combo_broken();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void on_combo_total_bonus(int totalDamages, string label, string bonusLabel)
        {
            com.currentView.on_combo_total_bonus(totalDamages, label, bonusLabel);
        }

        /// <summary>
        /// These combo statistics are read from the view's fields on each access and also need a
        /// view. The Last values are separate fields from the running count and total.
        /// </summary>
        public static int ComboHitCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return com.currentView.combo_hit_count;
            }
        }

        public static int ComboTotalDamages
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return com.currentView.combo_total_damages;
            }
        }

        public static int LastComboHitCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return com.currentView.lastComboHitCount;
            }
        }

        public static int LastComboTotalDamages
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return com.currentView.lastComboTotalDamages;
            }
        }

        public static string LastComboLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return com.currentView.lastComboLabel;
            }
        }

        public static int BestComboDamages
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return com.currentView.bestComboDamages;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void add_affector(ref GraphicsAffector_s affector)
        {
            // The view and the list are updated independently; if both are null, the affector goes
            // nowhere.
            if (com.currentView != null)
                com.currentView.AffectGraphics(ref affector);
            if (com.affectorList != null)
                com.affectorList.add(ref affector);
        }
    }
}
