/*
 * Two-player versus setup screen built around two character selection panels. update_gui lays out
 * frames, avatar panels, ready icons, status texts and warnings, and names the panels
 * char_selection_1 and char_selection_2. on_regain_focus looks the panels up by those names, syncs
 * each with the controller of the matching role of participant 0, and marks character slots as
 * ignored in the avatar approval manager. handle_input rebuilds the session through reset_session
 * when both roles of participant 0 resolve to the same controller slot.
 */
using CommonLib;
using System;
using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    sealed class VersusConfigScreen : MenuScreen
    {
        /// <summary>
        /// Rebuilds the session with one human on participant 0 using controllerId. The character slot is
        /// set before joining.
        /// </summary>
        void reset_session(int controllerId)
        {
            Helpers.session.Reset();
            Helpers.player_dataset.SetCurrentPlayer(0, Helpers.player_dataset.GetCurrentCharacterSlotId(0));
            // Side 2's role-0 current controller is set to the fixed id -2147483647.
            Helpers.session.SetCurrentController(1, 0, -2147483647, 0);
            Helpers.session.SetHumanControllerConfiguration(0, 0, controllerId, "default");
            Helpers.session.JoinSession(0);
        }

        public sealed override void update_gui()
        {
            // Only on the first refresh, the current player's character slot and slot 1's
            // character slot are marked as ignored.
            if (this.first_refresh)
            {
                ProfileManager.AvatarApproveManager.SetIgnoreCharSlot(Helpers.player_dataset.CurrentPlayer.char_slot_id, true);
                ProfileManager.AvatarApproveManager.SetIgnoreCharSlot(Helpers.player_dataset.GetCurrentCharacterSlotId(1), true);
            }
            this.add_caption(gui.pVersusCaption, LanguageManager.GetText("Player", "Configuration"));
            this.add_caption(gui.pVsCaption, LanguageManager.GetText("Player", "VersusCaption"));
            this.add_widget(this.entities[0], gui.pTeamFrame1);
            this.add_widget(this.entities[0], gui.pTeamFrame2);
            this.add_widget(this.entities[0], gui.pConfigFrame1);
            this.add_widget(this.entities[0], gui.pConfigFrame2);
            this.add_widget(this.entities[0], gui.pVsIcon);
            // index1 is 0 and index2 is 1; each panel takes its avatar widgets from child 0 of its
            // own config frame.
            int index1 = 0;
            this.add_avatar_selection(gui.pSelectionList[0], gui.pConfigFrame1.children_list[index1]);
            this.add_avatar_cover(gui.pSelectionList[0], gui.pConfigFrame1.children_list[index1]);
            this.add_qmark(gui.pConfigFrame1);
            int index2 = 1;
            this.add_avatar_selection(gui.pSelectionList[1], gui.pConfigFrame2.children_list[index1]);
            this.add_avatar_cover(gui.pSelectionList[1], gui.pConfigFrame2.children_list[index1]);
            this.add_qmark(gui.pConfigFrame2);
            // These names are the lookup keys that on_regain_focus builds as char_selection_{1 +
            // role}.
            gui.pSelectionList[0].name = "char_selection_1";
            gui.pSelectionList[1].name = "char_selection_2";
            // A failure while adding ready icons or setting status colours is logged with both
            // indices, and the layout continues.
            try
            {
                this.add_widget(this.entities[index1], gui.pReadyIcon[index1]);
                gui.pPlayerStatus[index1].color = AvatarManager.GetControllerRichTextColor();
                this.add_widget(this.entities[index2], gui.pReadyIcon[index2]);
                gui.pPlayerStatus[index2].color = AvatarManager.GetControllerRichTextColor();
            }
            catch (Exception)
            {
                ProfileManager.WriteToLog("[!][!][!] %1 : %2 %3", "Init Config Screen", index1.ToString(), index2.ToString());
            }
            // The blink jobs index pReadyIcon directly, outside the try block.
            Helpers.animated_widgets_manager.add_job(Animator.BlinkManager.BlinkForeverSin, gui.pReadyIcon[0].local_id, gui.pLayerReadyTime.local_id, 0.0f, 0.0f, 0.0f);
            Helpers.animated_widgets_manager.add_job(Animator.BlinkManager.BlinkForeverSin, gui.pReadyIcon[1].local_id, gui.pLayerReadyTime.local_id, 0.0f, 0.0f, 0.0f);
            // When panel 0 has no controller, status 2 shows PlayerReady, and status 1 also shows
            // PlayerReady unless panel 1 has a controller, in which case it shows entity 0's start
            // mapping. When panel 0 has a controller, each status shows its own entity's start
            // mapping, whatever panel 1 holds.
            if (gui.pSelectionList[0].GetControllerId() == -1)
            {
                if (gui.pSelectionList[1].GetControllerId() == -1)
                {
                    this.add_rich_text(gui.pPlayerStatus[index2], LanguageManager.GetText("Player", "PlayerReady"));
                    this.add_rich_text(gui.pPlayerStatus[index1], LanguageManager.GetText("Player", "PlayerReady"));
                }
                else
                {
                    this.add_rich_text(gui.pPlayerStatus[index2], LanguageManager.GetText("Player", "PlayerReady"));
                    this.add_rich_text(gui.pPlayerStatus[index1], ControlsManager.GetMappingText(this.entities[index1].mappings, Mapping.ID.MENU_START, Helpers.controller_icon_manager.IsActiveControllerSilenced()));
                }
            }
            else
            {
                if (gui.pSelectionList[1].GetControllerId() == -1)
                    this.add_rich_text(gui.pPlayerStatus[index2], ControlsManager.GetMappingText(this.entities[1].mappings, Mapping.ID.MENU_START, Helpers.controller_icon_manager.IsActiveControllerSilenced()));
                else
                    this.add_rich_text(gui.pPlayerStatus[index2], ControlsManager.GetMappingText(this.entities[1].mappings, Mapping.ID.MENU_START, Helpers.controller_icon_manager.IsActiveControllerSilenced()));
                this.add_rich_text(gui.pPlayerStatus[index1], ControlsManager.GetMappingText(this.entities[0].mappings, Mapping.ID.MENU_START, Helpers.controller_icon_manager.IsActiveControllerSilenced()));
            }
            this.add_widget(this.entities[0], gui.pWarnIcon);
            this.add_widget(this.entities[0], gui.pWarning);
            this.add_rich_text(gui.pWarningText, LanguageManager.GetText("Player", "SamePlayerWarning"));
            this.add_widget(this.entities[0], gui.pWarnIcon2);
            this.add_widget(this.entities[0], gui.pWarning2);
            this.add_rich_text(gui.pWarningText2, LanguageManager.GetText("Player", "SameCharacterWarning"));
            this.add_widget(this.entities[0], gui.pKingRank);
            this.add_widget(this.entities[0], gui.pKingRank_2);
        }

        public sealed override void handle_input()
        {
            // Controller slots for roles 0 and 1 of participant 0.
            InputState.ControllerSlot controller_ptr1 = Helpers.input.GetControllerPtr(Helpers.session.GetController(0, 0));
            InputState.ControllerSlot controller_ptr2 = Helpers.input.GetControllerPtr(Helpers.session.GetController(0, 1));
            // Different slots leave the session unchanged. Equal slots reset it, except that two
            // null slots first need a held-pad button press. For example, both roles on the same
            // pad reset participant 0 at once to the fixed id -2147483647.
            if (controller_ptr1 != controller_ptr2)
                return;
            if (controller_ptr1 == null && !Helpers.input.AnyHeldpadButtonPressed)
                return;
            this.reset_session(-2147483647);
        }

        public sealed override void on_regain_focus()
        {
            this.bypass_fade_animation();
            ProfileManager.AvatarApproveManager.ResetStates();
            // Member count of participant 0, read once before the role loop.
            int count = Helpers.session.GetMember(0).Count;
            // Each role maps to the panel named char_selection_{1 + role}, so role 0 uses
            // char_selection_1.
            for (int role = 0; role < GameSession.RoleCount; ++role)
            {
                int controller_id = Helpers.session.GetController(0, role);
                CharacterSelectionPanel characterSelectionPanel = ((CharacterSelectionPanel)Helpers.action_manager.GetWidget(string.Format("char_selection_{0}", 1 + role)));
                // For a role without a controller, a panel still holding one is cleared and made
                // unavailable, every member's character slot is marked as ignored, and a panel
                // with no controller is made available without an update.
                if (controller_id == -1)
                {
                    if (characterSelectionPanel.GetControllerId() != -1)
                    {
                        characterSelectionPanel.controlling_id = -1;
                        characterSelectionPanel.SetAvailable(false);
                    }
                    for (int memberRole = 0; memberRole < count; ++memberRole)
                        ProfileManager.AvatarApproveManager.SetIgnoreCharSlot(Helpers.session.GetConfiguration(0, memberRole).char_slot_id, true);
                    if (characterSelectionPanel.GetControllerId() == -1)
                        characterSelectionPanel.SetAvailableWithoutUpdate(true);
                }
                else
                {
                    // A role with a controller takes over its panel, which gets membership 1 and
                    // becomes available; the current player's and slot 1's character slots are
                    // then marked as ignored.
                    characterSelectionPanel.controlling_id = controller_id;
                    characterSelectionPanel.SetMembership(1);
                    characterSelectionPanel.SetAvailable(true);
                    ProfileManager.AvatarApproveManager.SetIgnoreCharSlot(Helpers.player_dataset.CurrentPlayer.char_slot_id, true);
                    ProfileManager.AvatarApproveManager.SetIgnoreCharSlot(Helpers.player_dataset.GetCurrentCharacterSlotId(1), true);
                }
            }
        }
    }
}
