/*
 * Serializable per-player record: the chosen playable and palette, alternative move flags,
 * continues, life, banked life, fury, stars, score, held weapons for the player and the ally, and
 * a copy of the control options. As a struct it is copied on assignment, so unassign and
 * PlayableIndex change only the copy they are called on, while bonusIdArray, being an array, stays
 * shared between copies.
 */
using CommonLib;
using BeatThemAll.MetaGame;

namespace BeatThemAll.Gameplay
{
    public struct PlayerState_s : IOptimizedIsEqualTo<PlayerState_s>
    {
        /// <summary>
        /// StringId.none here means no playable is assigned: IsPlaying compares against it and
        /// unassign writes it back.
        /// </summary>
        [Tag(23, null, true)]
        public int innerPlayableIndex;

        [Tag(24, null, true)]
        public int playablePalette;

        /// <summary>
        /// Write-only alias of innerPlayableIndex.
        /// </summary>
        public int PlayableIndex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.innerPlayableIndex = value; }
        }

        [Tag(30, null, true)]
        public bool alternativeStarMove;

        [Tag(26, null, true)]
        public bool alternativeBlitz;
        [Tag(27, null, true)]
        public bool alternativeNeutralSpecial;
        [Tag(28, null, true)]
        public bool alternativeForwardSpecial;
        [Tag(29, null, true)]
        public bool alternativeAirSpecial;

        [Tag(2, null, true)]//rename continue by continues because 'continue' is a C# keyword
        public int continues;
        [Tag(3, null, true)]
        public Fix life;
        [Tag(4, null, true)]
        public Fix bankedLife;
        [Tag(5, null, true)]
        public Fix fury;
        [Tag(11, null, true)]
        public int starCount;
        [Tag(6, null, true)]
        public int score;
        [Tag(12, null, true)]
        public AssetRef_s<PickupData> weaponInHandRef;
        [Tag(13, null, true)]
        public Fix weaponInHandLife;
        [Tag(14, null, true)]
        public bool didTakeDamage;
        [Tag(20, null, true)]
        public Fix comboDamages;
        [Tag(25, null, true)]
        public int[] bonusIdArray;
        [Tag(31, null, true)]
        public int allyId;
        [Tag(32, null, true)]
        public AssetRef_s<PickupData> allyWeaponInHandRef;
        [Tag(33, null, true)]
        public Fix allyWeaponInHandLife;

        //copie des options controle
        [Tag(8, null, true)]
        public bool ctrlOptionLegacyMode;
        [Tag(10, null, true)]
        public bool ctrlOptionBackAttackWithBackX;
        [Tag(15, null, true)]
        public bool ctrlOptionBackAttackWithJumpX;
        [Tag(16, null, true)]
        public bool ctrlOptionStarMoveWithPickupSpecial;
        [Tag(17, null, true)]
        public bool ctrlOptionStarMoveButtonActive;

        public bool IsPlaying
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.innerPlayableIndex != StringId.none;
            }
        }

        public MetaGameConfigData.PlayableCharacter PlayableCharacter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Indexes the config list directly with innerPlayableIndex, so it is only
                // meaningful while IsPlaying is true; CharacterData goes through this same lookup.
                return MetaGameConfigData.instance.playerCharacters_list[this.innerPlayableIndex];
            }
        }

        public CharacterData CharacterData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.PlayableCharacter.characterRef.characterData;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void unassign()
        {
            this.innerPlayableIndex = StringId.none;
        }
    }
}
