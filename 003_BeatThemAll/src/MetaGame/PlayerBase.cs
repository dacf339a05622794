using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// A player as the menus see it: joined (assigned to a controller), validated (choice made),
    /// its mapped actions and the character slots it may pick.
    /// </summary>
    public class PlayerBase
    {
        public bool validated;
        public bool isAssigned;
        public ActionSystem actionSystem = new ActionSystem();
        public MetaAssetRef[] usableMetaAssetArray = new MetaAssetRef[0];
        /// <summary>
        /// Slots another machine holds in an online lobby.
        /// </summary>
        public List<int> machineIdLockedSlotIds = new List<int>();
        public Color_s[] characterColorArray = new Color_s[0];

        public bool isMachineIdLockedForSlotId(int slotId) => machineIdLockedSlotIds.Contains(slotId);

        public Color_s getCharacterColor(int slotId) => slotId >= 0 && slotId < characterColorArray.Length ? characterColorArray[slotId] : Color_s.White;

        public sealed class ActionSystem
        {
            public HashSet<ActionEnum> mappedActions = new HashSet<ActionEnum>();

            public bool isMappingAction(ActionEnum action) => mappedActions.Contains(action);
        }
    }

    /// <summary>
    /// A meta asset (character, stage ...) a player may use, by its selection slot.
    /// </summary>
    public struct MetaAssetRef
    {
        public int slotId;
    }
}
