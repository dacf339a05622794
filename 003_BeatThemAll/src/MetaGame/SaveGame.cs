/*
 * Persistent save data. The root object holds story slots, best stage results, survival results,
 * unlock flags and an array per playable character with progression, play time and
 * alternative-move choices. The methods change that array in place and pass move changes to live
 * players. check_achievements raises the campaign-complete and secret-character events, each with
 * an end-of-level overlay whose closing ShouldCloseOverlay decides.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BeatThemAll.MetaGame
{
  [CommonLib.ProtoRoot(false)]
  public sealed partial class SaveGame
  {
    /// <summary>
    /// check_achievements acts only on Unlocked.
    /// </summary>
    public enum RooStatus { Secret0, Secret1, Secret2, Secret3, Unlocked }

    /// <summary>
    /// One leaderboard id with the best score and time for each character or multiplayer id.
    /// </summary>
    public sealed class StageBestResults
    {
      [CommonLib.Tag(1)]
      public string leaderboardId;
      [CommonLib.Tag(2, "results")]
      public List<CharacterOrMultiplayerBestResults> characterOrMultiplayerResultList;
    }

    public sealed class CharacterOrMultiplayerBestResults
    {
      [CommonLib.Tag(1)]
      public string id;
      [CommonLib.Tag(2)]
      public int score;
      [CommonLib.Tag(3)]
      public int time;
    }

    public sealed partial class StorySaveSlot
    {
      [CommonLib.Tag(1)]
      public int difficultyId;
      [CommonLib.Tag(2)]
      public int stageId;
    }

    /// <summary>
    /// Copies of this struct share the same bool array, because only the reference is copied.
    /// </summary>
    public struct AltMoveConfig_s
    {
      public bool[] altMoveByMoveId;
    }
    /// <summary>
    /// A struct, so changes must go through array indexing; a copy held in a local would leave the
    /// save unchanged.
    /// </summary>
    public struct PlayableCharacterInfo_s
    {
      [CommonLib.Tag(1)]
      public int alternativeMovesProgression;
      [CommonLib.Tag(2)]
      public uint secondsPlayed;
      [CommonLib.Tag(3)]
      public AltMoveConfig_s[] altMoveConfigByController;
    }

    /// <summary>
    /// Indexed by difficulty id, and check_achievements reads slot 0.
    /// </summary>
    [CommonLib.Tag(9)]
    public StorySaveSlot[] storySaveSlotArray;
    [CommonLib.Tag(6)]
    public int nextUnlockablePackId;
    [CommonLib.Tag(7)]
    public int accumulatedXp;
    [CommonLib.Tag(8)]
    public List<StageBestResults> stageResultList;
    [CommonLib.Tag(10)]
    public bool didShowAdamUnlocked;
    [CommonLib.Tag(11)]
    public bool[] trainingLessonCompletedArray;
    [CommonLib.Tag(13)]
    public SurvivalResult[] survivalResultArray;
    [CommonLib.Tag(14)]
    public RooStatus rooUnlocked;
    [CommonLib.Tag(15)]
    public int biggestComboDamage;
    [CommonLib.Tag(16)]
    public PlayableCharacterInfo_s[] playableInfoByPlayableId;
    [CommonLib.Tag(17)]
    public bool tiktokInitialized;


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void set_alternative_moves_progression(int progression, int playableId)
    {
      // Indexing the array writes the element in place, not a copy.
      this.playableInfoByPlayableId[playableId].alternativeMovesProgression = progression;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void increase_seconds_played(int seconds)
    {
      // Adds to every playable character, not only the active one. A negative seconds value wraps
      // in the uint cast: unchecked, -1 lowers each count by one, and a count of 0 wraps to
      // uint.MaxValue.
      for (int i = 0; i < this.playableInfoByPlayableId.Length; i++)
      {
        this.playableInfoByPlayableId[i].secondsPlayed += (uint)seconds;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void set_alternative_move_selection(int controllerId, int playableId, AlternateMoveEnum move, bool enabled)
    {
      // Live players with that character and controller get the updated config at once.
      this.playableInfoByPlayableId[playableId].altMoveConfigByController[controllerId].altMoveByMoveId[(int)move] = enabled;
      foreach (Player player in Logic.GameEngine.current().get_player_list())
      {
        var playerData = player.get_player_data();
        // Players match by the character name that playable_name_by_id returns and by controller
        // id.
        if (playerData.characterId == Logic.PlayableCharacters.playable_name_by_id(playableId) && playerData.controllerId == controllerId)
          playerData.altMoveConfig = this.playableInfoByPlayableId[playableId].altMoveConfigByController[controllerId];
      }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void check_achievements()
    {
      // Needs nextUnlockablePackId below 3, a config pack index of 2 for it, and the campaign
      // finished in slot 0.
      if (nextUnlockablePackId < 3 && Configuration.MetaGame.get_pack_index(nextUnlockablePackId) == 2 && storySaveSlotArray[0].has_completed_campaign())
      {
        var main_player = Logic.GameEngine.current().get_player();

        // The main character's index in the shared id list. A missing id (negative) is sent as 0.
        int characterIndex1 = Common.Serialization.index_from_str(main_player.get_character_id(), Collection.stageResultToShare.character_id_array());

        bool isKnuckles = main_player.get_character_id() == "kno";
        if (isKnuckles)
          Gameplay.Hub.current().unlocked_play_montage(1);

        var campaignFinished = Collection.Achievement1.con();
        campaignFinished.characterID = characterIndex1 < 0 ? 0 : characterIndex1;
        bool isMain = nextUnlockablePackId == 2;
        campaignFinished.adamJumps = isMain ? (byte)1 : (byte)0;
        Collection.static_instance.achievement1Event.onSend(campaignFinished, 0);

        Hud.push_special_overlay_level_end("campaign_end", ShouldCloseOverlay);
      }

      // A second event for the secret character, sent when rooUnlocked is Unlocked and the system
      // flag is false. Both blocks can run in one call and push two overlays.
      if (rooUnlocked == RooStatus.Unlocked && !Configuration.SystemMisc.instance().firebaseInited)
      {
        var main_player = Logic.GameEngine.current().get_player();

        int characterIndex1 = Common.Serialization.index_from_str(main_player.get_character_id(), Collection.stageResultToShare.character_id_array());

        bool isKnuckles = main_player.get_character_id() == "kno";
        if (isKnuckles)
          Gameplay.Hub.current().unlocked_play_montage(1);

        var campaignFinished = Collection.Achievement1.con();
        campaignFinished.characterID = characterIndex1 < 0 ? 0 : characterIndex1;
        bool isMain = nextUnlockablePackId == 2;
        campaignFinished.adamJumps = isMain ? (byte)1 : (byte)0;
        Collection.static_instance.specialRooEvent.onSend(campaignFinished, 0);

        Hud.push_special_overlay_level_end("unlocked_roo", ShouldCloseOverlay);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool ShouldCloseOverlay()
    {
      // The overlay closes only after the last level has been seen, while no in-game state is
      // current, and once any reward button controller reports finished. A null controller does
      // not hold it open.
      var controller = CommonLib.IRewardButtonController.RewardButtonController;
      bool shouldClose = true;
      if (!Gameplay.Hub.get_save_data().didSeeLastLevel)
        shouldClose = false;

      if (State.StateMachine.instance.current_state() is State.InGame
        || State.StateMachine.instance.current_state() is State.ChallengeInGame
        || State.StateMachine.instance.current_state() is State.ArcadeInGame)
        shouldClose = false;

      if (controller != null)
      {
        if (!controller.IsFinished())
          shouldClose = false;
      }

      return shouldClose;
    }
  }
}
