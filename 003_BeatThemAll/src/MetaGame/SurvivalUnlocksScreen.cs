/*
 * Fills the survival unlocks screen with localized weapon descriptions, refreshing survival data
 * first so the range and resistance checks read current factors.
 */
using CommonLib;
using BeatThemAll;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BeatThemAll.MetaGame
{
    sealed class SurvivalUnlocksScreen : MenuScreen
    {
        List<int> playableIdList = SurvivalManager.GetPlayableIdList();

        public sealed override void update_gui()
        {
            SurvivalManager.RefreshData();
            this.add_caption(gui.pScreenCaption, LanguageManager.GetText("Survival", "CaptionUnlocks"));
            this.add_rich_text(gui.pWeaponNormalText, LanguageManager.GetText("Survival", "UnlocksWeaponNormal"));
            this.add_rich_text(gui.pWeaponStrongText, LanguageManager.GetText("Survival", "UnlocksWeaponStrong"));
            this.add_rich_text(gui.pWeaponHealingText, LanguageManager.GetText("Survival", "UnlocksWeaponHealing"));
            // A range value above 720 prefixes the text with a colour tag built from
            // TextBlueLight's packed value; a value of exactly 720 or less shows it uncoloured.
            if (SurvivalManager.Factors.WeaponUseRangeValue > 720.0)
                this.add_rich_text(gui.pWeaponRangeText, "{C=" + ColorManager.TextBlueLight.PackedValue.ToString() + "}" + LanguageManager.GetText("Survival", "UnlocksWeaponRange"));
            else
                this.add_rich_text(gui.pWeaponRangeText, LanguageManager.GetText("Survival", "UnlocksWeaponRange"));
            // The resistant text appears only when its widget exists and the resistance mask is
            // empty; a missing widget or a non-empty mask skips it.
            if (gui.pWeaponTextResistant == null || !SurvivalManager.Factors.WeaponResistanceMask.IsEmpty)
                return;
            this.add_rich_text(gui.pWeaponTextResistant, LanguageManager.GetText("Survival", "UnlocksWeaponResistant"));
        }
    }
}
