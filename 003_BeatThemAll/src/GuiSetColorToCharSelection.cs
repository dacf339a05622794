/*
 * Tints a character-choice GUI component from the player being edited. That player is either
 * players[editingPlayerIndex] of a MenuScreen or editingPlayer of a CharacterSelectionScreen. The
 * component is hidden for any other space manager, and for a missing or unvalidated player on the
 * MenuScreen path. It can also be hidden by the selected-only and locked-only filters; otherwise
 * locked choices take lockedTint and unlocked ones blend toward the character's color.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(67, "Set color to character selection", true)]
    public sealed partial class GuiSetColorToCharSelectionData : GuiComponentData
    {
        [Tag(1, null, true)]
        public bool onlyIfSelected = false;

        [Tag(2, null, true), Tooltip("Drop below 1 to mix with the default color.", false)]
        public float strength = 1;

        [Tag(3, null, true)]
        public CommonLib.Color_s lockedTint = Color_s.red;

        [Tag(4, null, true)]
        public bool onlyIfLocked = true;
    }

    [Tag(67, null, true)]
    public sealed class GuiSetColorToCharSelectionInstance : GuiComponentInstanceBase<GuiSetColorToCharSelectionData>
    {
        protected sealed override void internal_update(GuiSetColorToCharSelectionData data)
        {
            PlayerBase player;
            if(spaceManager is MenuScreen)
            {
                MenuScreen screen = (MenuScreen)spaceManager;
                player = screen.players[screen.editingPlayerIndex];
                if (player == null || player.validated == false)
                {
                    hidden = true;
                    return;
                }
            }
            else if(spaceManager is CharacterSelectionScreen)
            {
                CharacterSelectionScreen screen = (CharacterSelectionScreen)spaceManager;
                player = screen.editingPlayer;
            }
            else
            {
                hidden = true;
                return;
            }

            // Checked only while the component is not already hidden. A usable meta asset whose
            // slotId equals this menu choice hides it.
            if(data.onlyIfSelected && hidden == false)
            {
                foreach (MetaAssetRef metaAssetRef in player.usableMetaAssetArray)
                {
                    if (metaAssetRef.slotId == context_v.menuChoiceId)
                    {
                        hidden = true;
                        return;
                    }
                }
            }

            // Lock state is asked of the player for the menu choice taken from context_v.
            bool locked = player.isMachineIdLockedForSlotId(context_v.menuChoiceId);
            if (data.onlyIfLocked && !locked)
            {
                hidden = true;
                return;
            }

            // Unlocked choices blend from quad.color toward the character's color, with strength
            // as the Lerp weight.
            tint = locked == true ? data.lockedTint: Color_s.Lerp(quad.color, player.getCharacterColor(context_v.menuChoiceId), data.strength);
        }
    }
}
