using BeatThemAll.Gameplay;
using CommonLib;
using CommonLib.Utils;
using System;
using System.Runtime.CompilerServices;


namespace BeatThemAll.GameGraphics
{
    /// <summary>
    /// Static bridge from gameplay to the current GameDrawer. set_current_view swaps it for every
    /// caller at once.
    /// </summary>
    public static class com
    {
        static GameDrawer currentView;
        public static ListOfStruct<GraphicsAffector_s> affectorList;

        [Obsolete("Use game.View instead")]
        public static GameDrawer View
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return com.currentView;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void set_current_view(GameDrawer a)
        {
            com.currentView = a;
        }

        public static bool SilentMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reads as not silent when no view is set.
                return com.currentView != null && com.currentView.SilentMode;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void spawn_particle(AnimatedParticlesManager.FadeEnum a, ref AssetRef_s<AnimatedSpriteData> b, int c, int e, Vec3 g, Vec2 i, float j, Vec3 n, bool o, Color_s p, AnimatedParticlesManager.BlendEnum r, int u)
        {
            // No null check here, so a view must be set before particles are spawned.
            com.currentView.feedbackParticlesManager.create_particle(a, ref b, c, e, g, i, j, n, o, p, r, u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void play_full_screen_effect(AssetRef_s<FeedbackData> a)
        {
            // The effect is dropped with a warning when no view is set, and silently when the
            // asset reference is invalid.
            if (com.currentView == null)
            {
                Diagnostics.ShowWarning("FSE added with no view initialized, aborting");
            }
            else
            {
                if (!a.valid)
                    return;
                com.currentView.play_full_screen_effect(ref a);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void character_hits_wall(Vec3 a)
        {
            if (com.currentView == null)
            {
                Diagnostics.ShowWarning("character_hits_wall effect added with no view initialized, aborting");
            }
            else
            {
                // Only impacts with z below 0 reach the view. A z of 0 or more is ignored.
                if (a.z >= 0.0f)
                    return;
                com.currentView.character_hits_wall(ref a);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void on_score_increased(int a, int b, ScoreIncreaseReasonEnum c, int e)
        {
            if (com.currentView == null)
            {
                Diagnostics.ShowWarning("on_score_increased with no view initialized, aborting");
            }
            else
            {
                com.currentView.on_score_increased(a, b, c, e);
            }
        }

        /// <summary>
        /// The combo calls and properties below use the view directly, so they require a current
        /// view.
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
        public static void on_combo_total_bonus(int a, string b, string c)
        {
            com.currentView.on_combo_total_bonus(a, b, c);
        }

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

        /// <summary>
        /// Each affector goes to the current view and also to affectorList. Either target is
        /// skipped when null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void add_affector(ref GraphicsAffector_s a)
        {
            if (com.currentView != null)
                com.currentView.AffectGraphics(ref a);
            if (com.affectorList != null)
                com.affectorList.add(ref a);
        }
    }
}
