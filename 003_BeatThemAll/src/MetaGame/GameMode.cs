/*
 * Game-mode objects whose fields carry CommonLib tags. The abstract GameMode declares the
 * lifecycle hooks (start, next, retry, quit, game over), the current and next level references and
 * a difficulty lookup, and each nested sealed class adds its own tagged fields and state enum.
 * ChallengeOrCampaign is the mode with behaviour here. Its state field drives a state machine:
 * on_next reads the state and pushes cutscene, gameplay or summary screens, or hands control to
 * other global states. tierId, stageId and levelId locate the level in the metagame config, and
 * arcade mode reads a separate arcade stage array instead of a tier.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BeatThemAll.MetaGame
{
  public abstract partial class GameMode : CommonLib.IOptimizedIsEqualTo<GameMode>
  {
    /// <summary>
    /// The five protected hooks are where a subclass reacts to lifecycle events.
    /// ChallengeOrCampaign changes its state and pushes screens from them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void on_start();

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void on_next();

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void on_retry();

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void on_quit();

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void on_game_over();

    /// <summary>
    /// The level being played. NextLevelRef is the level that would follow it.
    /// </summary>
    public abstract CommonLib.AssetRef_s<LevelData> LevelRef
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }

    public abstract CommonLib.AssetRef_s<LevelData> NextLevelRef
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public abstract Gameplay.DifficultySettings get_difficulty_settings();

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract bool internal_equal_to(GameMode other);

    /// <summary>
    /// Virtual auto-properties read false or 0 unless a subclass overrides them.
    /// ChallengeOrCampaign overrides the first three.
    /// </summary>
    public virtual bool ShouldAnimateLifeBarAtStart
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }

    public virtual bool IsArcade
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }

    public virtual bool IsArcadeLastStage
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }

    public virtual bool IsFreeTraining
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }

    public virtual int ScoreForExtraContinue
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }

    public virtual int ScoreForExtraStar
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }

    public virtual int ScoreForExtraStarInc
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
    }

    [CommonLib.Tag(5, null, hasId: true)]
    public sealed partial class ChallengeOrCampaign : GameMode
    {
      public enum ModeEnum { story, challenge, arcade }

      /// <summary>
      /// on_next and stage_end_transition branch on this value, and transition_to and the
      /// transition_to_* helpers set it.
      /// </summary>
      public enum StateEnum { loading, introCutscene, introVideo, adamUnlockedCutscene, stageStartCutscene, gameplay, interLevelVideo, endCutscene, summary, retry, campaignEndVideo, credits, howToPlay }

      /// <summary>
      /// Arcade mode ignores tierId and uses the arcade stage array.
      /// </summary>
      public MetaGameConfigData.Stage[] CurrentStageArray
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          var metaGameConfig = Configuration.MetaGame.current_config();
          if (mode == ModeEnum.arcade)
            return metaGameConfig.arcadeStageArray;
          return metaGameConfig.tierArray[tierId].stageArray;
        }
      }

      /// <summary>
      /// The same choice indexed by stageId. An index outside the chosen array throws
      /// IndexOutOfRangeException.
      /// </summary>
      private MetaGameConfigData.Stage CurrentStage
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          var metaGameConfig = Configuration.MetaGame.current_config();
          if (mode == ModeEnum.arcade)
            return metaGameConfig.arcadeStageArray[stageId];
          return metaGameConfig.tierArray[tierId].stageArray[stageId];
        }
      }

      public sealed override CommonLib.AssetRef_s<LevelData> LevelRef => CurrentStage.levelRefArray[levelId];

      public sealed override CommonLib.AssetRef_s<LevelData> NextLevelRef
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          var stage = CurrentStage;
          // Only level 0 of a multi-level stage leads to level 1. Later levels, and single-level
          // stages, fall through to the tier lookup.
          if (stage.levelRefArray.Length > 1 && levelId == 0)
            return stage.levelRefArray[1];
          var index = Configuration.MetaGame.get_matching_stage_index(tierId, stageId);
          var metaGameConfig = Configuration.MetaGame.current_config();
          int tierCount = metaGameConfig.tierArray.Length;
          // A negative index means the current position matched nothing in the lookup.
          if (index < 0)
          {
            if (mode == ModeEnum.arcade)
            {
              var arcadeStageCount = metaGameConfig.arcadeStageArray.Length;
              var nextArcadeStage = metaGameConfig.arcadeStageArray[0];
              // From the last arcade stage, or any stage past it, the sequence wraps to arcade
              // stage 0.
              if (stageId >= arcadeStageCount - 1)
                return nextArcadeStage.levelRefArray[0];

              nextArcadeStage = metaGameConfig.arcadeStageArray[stageId + 1];
              return nextArcadeStage.levelRefArray[0];
            }

            index = 0;
          }
          else
          {
            index += 1;
          }

          // Worked example with tierCount 4: a matched index 3 becomes 4 and is kept, while 4
          // becomes 5 and is reset to 1. The result goes through s_tierRemap before indexing
          // tierArray.
          if (index > tierCount)
            index = 1;

          var tier = metaGameConfig.tierArray[s_tierRemap[index]];
          var firstStage = tier.stageArray[0];
          return firstStage.levelRefArray[0];
        }
      }

      /// <summary>
      /// Always false here, so on_start always starts music with atStart true and pushes the level
      /// intro screen.
      /// </summary>
      public sealed override bool ShouldAnimateLifeBarAtStart => false;

      public sealed override bool IsArcade => mode == ModeEnum.arcade;

      /// <summary>
      /// True only on the last entry of the arcade stage array.
      /// </summary>
      public sealed override bool IsArcadeLastStage => mode == ModeEnum.arcade && stageId == Configuration.MetaGame.current_config().arcadeStageArray.Length - 1;

      /// <summary>
      /// Arcade difficulty depends only on the stage; other modes look it up by tier and stage.
      /// </summary>
      public override Gameplay.DifficultySettings get_difficulty_settings()
      {
        if (mode == ModeEnum.arcade)
          return Gameplay.Hub.get_difficulty_settings_arcade(stageId);
        else
          return Gameplay.Hub.get_difficulty_settings(tierId, stageId);
      }

      [CommonLib.Tag(1)]
      public int tierId;
      [CommonLib.Tag(2)]
      public int stageId;
      [CommonLib.Tag(3)]
      public int levelId;
      [CommonLib.Tag(4)]
      public int difficultyId;
      [CommonLib.Tag(5)]
      public ModeEnum mode;
      /// <summary>
      /// The position in this mode's state machine, kept with the other tagged fields.
      /// </summary>
      [CommonLib.Tag(6)]
      public StateEnum state;
      [CommonLib.Tag(7)]
      public int helpId;
      [CommonLib.Tag(8)]
      public int storySaveSlotId;
      [CommonLib.Tag(9)]
      public bool storyAskedChangePlayers;
      /// <summary>
      /// Set to the frozen HUD total at stage start and to the live total at stage end.
      /// </summary>
      [CommonLib.Tag(10)]
      public int arcadePreviousTotalScore;
      /// <summary>
      /// Arcade runs set this to 5 in on_start. stage_start_transition sets it to 5 only when it is
      /// still 0.
      /// </summary>
      [CommonLib.Tag(11)]
      public int stageTime;


      [MethodImpl(MethodImplOptions.NoInlining)]
      public void stage_start_transition()
      {
        arcadePreviousTotalScore = Gameplay.GameHud.frozen_total_score;
        if (mode == ModeEnum.arcade && stageTime == 0)
          stageTime = 5;
        // Level 0 of a stage opens with its intro cutscene, while later levels go straight to
        // gameplay.
        if (levelId == 0)
          transition_to_stage_start_cutscene();
        else
          transition_to_gameplay();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void stage_end_transition()
      {
        arcadePreviousTotalScore = Gameplay.GameHud.total_score;
        var metaGameConfig = Configuration.MetaGame.current_config();
        MetaGameConfigData.Stage currentStageBackup = null;
        // In arcade mode, the current slot of the shared arcade stage array is replaced by the
        // stage at the player's arcadeStageIndex, so CurrentStage below reads that stage. The slot
        // is put back at the end of the method.
        if (mode == ModeEnum.arcade)
        {
          currentStageBackup = metaGameConfig.arcadeStageArray[stageId];
          metaGameConfig.arcadeStageArray[stageId] = metaGameConfig.arcadeStageArray[Logic.GameEngine.current().get_player().get_player_data().arcadeStageIndex];
        }

        // Victory poses are rebuilt from nothing for this stage end.
        Logic.GameEngine.current().clear_players_stage_victory_pose_list();
        var stage = CurrentStage;
        // From on_next this is reached with state endCutscene or interLevelVideo: endCutscene pops
        // the level presentation and interLevelVideo takes the default branch.
        switch (state)
        {
          default:
            var playerHumanoidLogic = Logic.GameEngine.current().player_humanoid_logic(0);
            // A won victory state picks a pose id for each matching player. Otherwise each
            // matching player is recorded with the equipped pose and no pose id.
            if (playerHumanoidLogic != null && playerHumanoidLogic.get_state() is Logic.Humanoid.VictoryStateId)
            {
              var victoryState = (Logic.Humanoid.VictoryStateId)playerHumanoidLogic.get_state();
              if (victoryState.get_subState() is Logic.Humanoid.VictoryWinStateId)
              {
                var mainPlayerNumber = Logic.GameEngine.current().get_player().get_player_data().playerNumber;
                var playerCharacterData = Logic.GameEngine.current().get_player().get_character_data();
                // The fourth character of the character id is read as a digit, and 1 selects the
                // female pose. int.Parse throws FormatException on a non-digit, and ids shorter
                // than four characters count as not female.
                bool isFemale = playerCharacterData != null && playerCharacterData.id.Length > 3 && int.Parse(playerCharacterData.id[3].ToString()) == 1;
                LevelVictoryPoseData.Pose pose = null;
                // The pose comes from the level's victory pose data when it exists, chosen by the
                // main player's number.
                var levelVictoryPoseData = stage.levelRefArray[levelId].value.levelVictoryPosesData;
                if (levelVictoryPoseData != null)
                  pose = levelVictoryPoseData.get_pose_for(mainPlayerNumber, out _);

                foreach (var player in Logic.GameEngine.current().get_player_list())
                {
                  // Only available players sharing the main player's number are recorded.
                  if (player.is_available() && player.get_player_data().playerNumber == mainPlayerNumber)
                  {
                    var playerHumLogic = Logic.GameEngine.current().player_humanoid_logic(player.get_player_number());
                    // The player's own won-state pose id, or 0 when that player is not in a won
                    // state.
                    var victoryPoseId = playerHumLogic.get_state() is Logic.Humanoid.VictoryStateId victoryStateId && victoryStateId.get_subState() is Logic.Humanoid.VictoryWinStateId victoryWinStateId ? victoryWinStateId.victoryPoseId : 0;
                    // The level's male or female pose overrides it only when the level has a pose,
                    // the ownership check passes for that player, and the character id is one of
                    // the three listed.
                    if (playerHumLogic.get_character_data() != null && pose != null && State.XboxRoll.OwnedByPlayer(player.get_player_number()) && (playerHumLogic.get_character_data().id =="pow" || playerHumLogic.get_character_data().id == "cas" || playerHumLogic.get_character_data().id == "iri"))
                      victoryPoseId = isFemale ? pose.female : pose.male;

                    Logic.GameEngine.current().add_player_stage_victory_pose(player.get_player_data().characterId, player.get_player_data().playerNumber, playerHumLogic.get_level_victory_pose_xbox_roll_equipped(), victoryPoseId);
                  }
                }
              }
            }
            else
            {
              var mainPlayerNumber = Logic.GameEngine.current().get_player().get_player_data().playerNumber;
              foreach (var player in Logic.GameEngine.current().get_player_list())
              {
                if (player.is_available() && player.get_player_data().playerNumber == mainPlayerNumber)
                {
                  var playerHumLogic = Logic.GameEngine.current().player_humanoid_logic(player.get_player_number());
                  Logic.GameEngine.current().add_player_stage_victory_pose(player.get_player_data().characterId, player.get_player_data().playerNumber, playerHumLogic.get_level_victory_pose_xbox_roll_equipped());
                }
              }
            }

            Gameplay.GameHud.push_stage_results(mainPlayer: true);
            // With new_can_move_on at 1, the next step is requested when stageId, levelId and the
            // level count match entry 1 of coms, cas and all_majors.
            if (new_can_move_on == 1)
            {
              if (stageId == stage.next_stage_transition_data.coms[new_can_move_on] && levelId == stage.next_stage_transition_data.cas[new_can_move_on] && stage.levelRefArray.Length == stage.next_stage_transition_data.all_majors[new_can_move_on])
              {
                request_next();
              }
            }

            // On a hard difficulty past stage 0, saved results of every tier before tierId are
            // scanned. received_damage is called on the first killed enemy status that took no
            // damage, and killedNoHit blocks any further marks.
            if (stageId >= 1)
            {
              if (Gameplay.Hub.get_difficulty_data().difficultyConfigArray[difficultyId].isHard)
              {
                bool killedNoHit = false;
                for (int i = 0; i < tierId; i++)
                {
                  var tierStages = Configuration.MetaGame.current_config().tierArray[i].stageArray;
                  // Tier 0 starts at stage 1, so its stage 0 is never scanned; later tiers scan
                  // every stage.
                  if (i == 0)
                  {
                    for (int j = 1; j < tierStages.Length; j++)
                    {
                      if (tierStages[j].levelRefArray.Length > 0)
                      {
                        var levelRefs = tierStages[j].levelRefArray;
                        for (int p = 0; p < levelRefs.Length; p++)
                        {
                          var levelStatuses = Gameplay.Hub.get_save_data().storySaveSlotArray[difficultyId].tierArray[i].stageArray[j].levelResultArray[p].kill_statuses;
                          foreach (var enemyStatus in levelStatuses)
                          {
                            if (enemyStatus.Value.kill_status())
                            {
                              if (!enemyStatus.Value.took_damages && !killedNoHit)
                              {
                                enemyStatus.Value.received_damage();
                                killedNoHit = true;
                              }
                            }
                          }
                        }
                      }
                      else
                      {
                        // A stage with no level references still reads entry 0 of its saved level
                        // results.
                        var levelStatuses = Gameplay.Hub.get_save_data().storySaveSlotArray[difficultyId].tierArray[i].stageArray[j].levelResultArray[0].kill_statuses;
                        foreach (var enemyStatus in levelStatuses)
                        {
                          if (enemyStatus.Value.kill_status())
                          {
                            if (!enemyStatus.Value.took_damages && !killedNoHit)
                            {
                              enemyStatus.Value.received_damage();
                              killedNoHit = true;
                            }
                          }
                        }
                      }
                    }
                  }
                  else
                  {
                    for (int j = 0; j < tierStages.Length; j++)
                    {
                      if (tierStages[j].levelRefArray.Length > 0)
                      {
                        var levelRefs = tierStages[j].levelRefArray;
                        for (int p = 0; p < levelRefs.Length; p++)
                        {
                          var levelStatuses = Gameplay.Hub.get_save_data().storySaveSlotArray[difficultyId].tierArray[i].stageArray[j].levelResultArray[p].kill_statuses;
                          foreach (var enemyStatus in levelStatuses)
                          {
                            if (enemyStatus.Value.kill_status())
                            {
                              if (!enemyStatus.Value.took_damages && !killedNoHit)
                              {
                                enemyStatus.Value.received_damage();
                                killedNoHit = true;
                              }
                            }
                          }
                        }
                      }
                      else
                      {
                        var levelStatuses = Gameplay.Hub.get_save_data().storySaveSlotArray[difficultyId].tierArray[i].stageArray[j].levelResultArray[0].kill_statuses;
                        foreach (var enemyStatus in levelStatuses)
                        {
                          if (enemyStatus.Value.kill_status())
                          {
                            if (!enemyStatus.Value.took_damages && !killedNoHit)
                            {
                              enemyStatus.Value.received_damage();
                              killedNoHit = true;
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
            break;
          // Pops the main character's stage results, then pushes results with mainPlayer false.
          case StateEnum.summary:
            Gameplay.GameHud.pop_stage_results(Logic.GameEngine.current().get_player().get_player_data().characterId);
            Gameplay.GameHud.push_stage_results(mainPlayer: false);
            break;

          case StateEnum.gameplay:
            Logic.GameEngine.current().clear_players_stage_victory_pose_list();
            Gameplay.GameHud.pop_stage_results(Logic.GameEngine.current().get_player().get_player_data().characterId);
            // NextLevelRef is used only to check that a following level exists.
            var nextLevel = NextLevelRef.value;
            if (nextLevel != null)
            {
              bool hit = false;
              bool damageTaken = false;
              // Runs entries 0 to new_can_move_on - 1, so 0 or -1 skips the loop. hit limits the
              // marking to the first matching entry, and only level 0's saved results are read.
              for (int i = 0; i < new_can_move_on && new_can_move_on != -1; i++)
              {
                if (stageId == stage.next_stage_transition_data.coms[i] && levelId == stage.next_stage_transition_data.cas[i] && stage.levelRefArray.Length == stage.next_stage_transition_data.all_majors[i])
                {
                  if (!hit)
                  {
                    hit = true;
                    if (stage.levelRefArray.Length > 0)
                    {
                      var levelStatuses = Gameplay.Hub.get_save_data().storySaveSlotArray[difficultyId].tierArray[tierId].stageArray[stageId].levelResultArray[0].kill_statuses;
                      foreach (var enemyStatus in levelStatuses)
                      {
                        if (enemyStatus.Value.kill_status())
                        {
                          if (!enemyStatus.Value.took_damages && !damageTaken)
                          {
                            enemyStatus.Value.received_damage();
                            damageTaken = true;
                          }
                        }
                      }
                    }
                  }
                }
              }
            }

            break;

          case StateEnum.retry:
          case StateEnum.endCutscene:
            pop_level_presentation();
            break;
        }

        // Restores the slot swapped at the start. In other modes the backup stays null and nothing
        // is written.
        if (mode == ModeEnum.arcade)
          metaGameConfig.arcadeStageArray[stageId] = currentStageBackup;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected sealed override void on_start()
      {
        // Arcade restarts at level 0 with stageTime 5.
        if (mode == ModeEnum.arcade)
        {
          stageTime = 5;
          levelId = 0;
        }
        set_music_states(atStart: !ShouldAnimateLifeBarAtStart);
        if (ShouldAnimateLifeBarAtStart)
        {
          transition_to(StateEnum.loading, 0.5f, new PlayMusicTrigger(IsArcade ? Music.TrackId.STORY_FADE_OUT : Music.TrackId.NONE));
        }
        else
        {
          // helpId 1 or 11 picks the pop sound for the intro screen; any other value picks the
          // display sound.
          Sound.Id sndId = helpId == 1 || helpId == 11 ? Sound.Id.POP_SCREEN : Sound.Id.DISPLAY_SCREEN;
          push_screen(new LevelIntroScreen(), show_screen: false, sndId);
        }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void set_music_states(bool atStart)
      {
        var stage = CurrentStage;
        // Keyed on new_level_id, not levelId. The same track is passed as both track arguments.
        int trackId = stage.levelRefArray[new_level_id].value.musicTrackId, state;
        if (new_level_id == 0)
        {
          state = stage.musicStateId;
        }
        else
        {
          stage.levelRefArray[new_level_id].value.get_next_stage(out int _, out int nextLevelId);
          // Other levels take the stage's music state only when get_next_stage reports next level
          // 0; otherwise they take the default state.
          state = nextLevelId == 0 ? stage.musicStateId : Music.State.DEFAULT;
        }

        set_music_states(trackId, state, trackId, atStart);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public sealed override void reset_music_state_in_game()
      {
        var stage = CurrentStage;
        int levelStartTrackId = stage.levelRefArray[levelId].value.musicTrackId;
        stage.levelRefArray[levelId].value.get_next_stage(out int _, out int nextLevelId);
        // The same rule as set_music_states, keyed on levelId and without the level-0 shortcut,
        // applied with atStart true.
        bool stageStart = nextLevelId == 0;
        int state = stageStart ? stage.musicStateId : Music.State.DEFAULT;
        set_music_states(levelStartTrackId, state, levelStartTrackId, true);
      }



      [MethodImpl(MethodImplOptions.NoInlining)]
      private void transition_to_stage_start_cutscene()
      {
        state = StateEnum.stageStartCutscene;
        var stage = CurrentStage;
        new_level_presentation(stageId, levelId, PlayMusicTrigger.restart);
        // The intro cutscene always comes from level 0's data, whatever levelId is.
        var introCutsceneConfig = stage.levelRefArray[0].value.get_introCutsceneConfig(out Cutscene.LevelIntroData data);
        push_screen(new Cutscene.CutsceneScreen(introCutsceneConfig, true, 15, data));
        // The extra setup runs only when the cutscene just pushed is the top screen and the cached
        // level carries a particular level-type flag.
        if (screenManager.TopScreen is Cutscene.CutsceneScreen cutsceneScreen && cutsceneScreen != null && Hud.get_type_of_level(Gameplay.Hub.get_cached_current_level_data()).HasFlag(Hud.TypeOfLevel.KirbyLevel))
        {
          bool fourVsFour = Gameplay.Hub.get_save_data().hitToggleSettings == API.Versus.HitToggleSetting.ON;
          int p1Score, p2Score, p3Score, p4Score;
          p1Score = p2Score = p3Score = p4Score = 0;
          int counter = 0;
          // A flat stage index at six stages per tier: tier 2 with frozen stage 3 gives 15.
          var flatStageId = tierId * 6 + Gameplay.GameHud.frozen_stage_id;
          // True when the slot reports the flat stage as entered and the last element of its
          // levelArray equals its last index. For example, {0, 1, 2} gives 2 == 2.
          var lastLevelOfHub = Gameplay.Hub.get_save_data().storySaveSlotArray[Gameplay.Hub.get_save_data().difficultyId].stage_ever_enter_kirby(flatStageId) && Gameplay.Hub.get_save_data().storySaveSlotArray[Gameplay.Hub.get_save_data().difficultyId].stageArray[flatStageId].levelArray.Length - 1 ==  Gameplay.Hub.get_save_data().storySaveSlotArray[Gameplay.Hub.get_save_data().difficultyId].stageArray[flatStageId].levelArray.Last();
          var difficultyIndex = Gameplay.Hub.get_save_data().difficultyId;

          foreach (Gameplay.GameHud.PlayerHudInfo hudInfo in Gameplay.GameHud.hud_info.playerHudInfoList)
          {
            if (hudInfo.hudType == Hud.HudConfig.Type.Normal)
            {
              var playerData = Logic.GameEngine.current().get_player_by_number(hudInfo.playerNumber).get_player_data();
              // The first four Normal HUDs fill p1 to p4 in list order. Later HUDs only raise the
              // counter.
              switch (counter)
              {
                case 0:
                  p1Score = hudInfo.hudData.display_score;
                  break;

                case 1:
                  p2Score = hudInfo.hudData.display_score;
                  break;

                case 2:
                  p3Score = hudInfo.hudData.display_score;
                  break;

                case 3:
                  p4Score = hudInfo.hudData.display_score;
                  break;
              }
              counter++;
            }
          }
          cutsceneScreen.kirby_setup(lastLevelOfHub, difficultyIndex, flatStageId, stage: new_stage_id, p1Score, p2Score, p3Score, fourVsFour);
        }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void transition_to_gameplay()
      {
        state = StateEnum.gameplay;
        new_level_presentation(stageId, levelId, PlayMusicTrigger.immediate);
        // Tier 0, stage 0, level 1 pushes a non-cancellable transition screen and an in-game
        // character select instead of the gameplay screens.
        if (levelId == 1 && stageId == 0 && tierId == 0)
        {
          push_screen(new StateTransitionScreen(state_transition_id: 16, is_cancellable: false, show_bg: false, show_player_gui: false), show_screen: false);
          push_screen(new CharacterSelectScreen(helpId: -1, isInGame: true));
        }
        else
        {
          // Otherwise the gameplay screen and then either the arcade ranks or the story intro are
          // pushed hidden, with a pop sound.
          push_screen(new GameplayScreen() { bottom = 0f, top = 2f, right = 2f, left = 0f }, show_screen: false);
          if (IsArcade)
            push_screen(new ArcadeRanksScreen(), show_screen: false);
          else
            push_screen(new StoryLevelIntroScreen(), show_screen: false);
          Sound.Manager.current().request_sound(sound_id: Sound.Id.POP_SCREEN);
        }

        // Null when stageId is past the stage array. It gates the audio preload at the end of the
        // method.
        CommonLib.AssetRef_s<LevelData>? levelRef = stageId < CurrentStageArray.Length ? CurrentStageArray[stageId].levelRefArray[levelId] : null;
        if (stageId == 0 && levelId == 0)
        {
          // Stage 0, level 0 flushes the save config, zeroing the trial records when playable
          // character 0 carries the vampire flag.
          flush_save_config(custom_save: (config) =>
          {
            if (Gameplay.Hub.playableCharacter0IsVampire)
            {
              config.trialData.trialTime = 0;
              config.trialData.bestScore = 0;
              config.trialData.bestTime = 0;
              config.trialData.bestLongestCombo = 0;
              config.trialData.bestAirCombos = 0;
              config.trialData.bestKOs = 0;
            }
          });
        }
        else if (stageId == 0 && levelId == 1 && CurrentStageArray[stageId].levelRefArray[levelId].value is LevelData levelData && levelData.objective.id == Gameplay.MissionObjective.ExecutionId)
        {
          // Level 1 with an execution objective shows the coach screen unless the main character
          // is vam or vam2.
          var mainCharId = Logic.GameEngine.current().get_player().get_player_data().characterId;
          if (mainCharId != "vam" && mainCharId != "vam2")
          {
            push_screen(new TrialSuperCoachScreen()
            {
              bottom = 0.0f,
              top = 2f,
              left = 0.0f,
              right = 2f
            });
          }
        }
        else if (stageId == 0 && levelId == 2 && level_ref().value is
        {
          boss: not null
        } levelData2 && levelData2.objective.id == Gameplay.MissionObjective.OneHitId)
        {
          // Level 2 with a boss and a one-hit objective shows the coach screen unless the
          // character is vam2.
          var mainCharId2 = Logic.GameEngine.current().get_player().get_player_data().characterId;
          if (mainCharId2 != "vam2")
          {
            push_screen(new TrialSuperCoachScreen()
            {
              bottom = 0.0f,
              top = 2f,
              left = 0.0f,
              right = 2f
            });
          }

        }

        if (levelRef != null)
        {
          Logic.LoadingManager.current().preload_audio(levelRef.Value.value);
        }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void demo_end_campaign()
      {
        // With a video demo and no skip, the campaign-end video plays. Otherwise the campaign end
        // transition runs at once.
        if (GameLaunch.has_video_demo && !Logic.GameEngine.current().skipped)
        {
          demo_capturer.set_folder(Logic.GameEngine.current().get_player(0).get_player_data().characterId);
          state = StateEnum.campaignEndVideo;
          set_music_states(atStart: false);
          var cutscene = new Cutscene.CutsceneScreen(CutsceneConfiguration.Id.campaign_end_video, section_id: 0, usable_duration: 15);
          // Pushed before the cutscene so it sits under it, blocking no input and taking none.
          push_screen(new GameScreen() { has_input = false, blocking = false });
          push_screen(cutscene);
        }
        else
        {
          transition_to_campaign_end();
        }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected sealed override void on_next()
      {
        bool transitionDone = false;
        var stage = CurrentStage;
        switch (state)
        {
          case StateEnum.endCutscene:
          case StateEnum.interLevelVideo:
            // The routing below runs only for level 0, for new_can_move_on 1, or when the save
            // asks to show level status. The same test gates the stage end further down.
            if (levelId == 0 || new_can_move_on == 1 || Gameplay.Hub.get_save_data().show_level_status)
            {
              // A vampire challenge run at stage and level (1,0), (2,2) or (3,1) goes to the
              // training state.
              if (Gameplay.Hub.playableCharacter0IsVampire && mode == ModeEnum.challenge && (stageId == 1 && levelId == 0 || stageId == 2 && levelId == 2 || stageId == 3 && levelId == 1))
              {
                // At (2,2) with new_can_move_on 1, on a level without the special flag, the best
                // saved result's score and time are added to the last level result first.
                if (new_can_move_on == 1 && stageId == 2 && levelId == 2)
                {
                  if (!Hud.get_type_of_level(Gameplay.Hub.get_cached_current_level_data()).HasFlag(Hud.TypeOfLevel.KirbyLevel))
                  {
                    var stageResults = Gameplay.GameHud.pop_stage_results(Logic.GameEngine.current().get_player().get_player_data().characterId);
                    var lastLevelResult = stageResults.levelResults[stageResults.levelResults.Count - 1];
                    var currentResultIndex = Gameplay.Hub.get_save_data().storySaveSlotArray[difficultyId].get_best_level_result_index(Gameplay.Hub.get_cached_current_level_data(), Gameplay.Hub.get_save_data());
                    if (currentResultIndex >= 0)
                    {
                      lastLevelResult.score += Gameplay.Hub.get_save_data().storySaveSlotArray[difficultyId].stageArray[stageId].levelResultArray[currentResultIndex].score;
                      lastLevelResult.time += Gameplay.Hub.get_save_data().storySaveSlotArray[difficultyId].stageArray[stageId].levelResultArray[currentResultIndex].time;
                    }
                  }
                }

                State.StateMachine.instance.transition_to(State.VampiresTraining.instance);
                transitionDone = true;
              }
              else if (mode == ModeEnum.challenge || Gameplay.Hub.playableCharacter0IsVampire && mode == ModeEnum.story && stageId == 1 && levelId == 0 ||
                mode == ModeEnum.story && stageId == 2 && levelId == 2 || mode == ModeEnum.story && stageId == 3 && levelId == 1)
              {
                State.StateMachine.instance.transition_to(State.ExpFlow.instance);
                transitionDone = true;
                // The state change is requested before this result adjustment, but the adjustment
                // still runs in the same call.
                if (new_can_move_on == 1 && mode == ModeEnum.challenge && stageId == 2 && levelId == 2)
                {
                  if (!Hud.get_type_of_level(Gameplay.Hub.get_cached_current_level_data()).HasFlag(Hud.TypeOfLevel.KirbyLevel))
                  {
                    var stageResults = Gameplay.GameHud.pop_stage_results(Logic.GameEngine.current().get_player().get_player_data().characterId);
                    var lastLevelResult = stageResults.levelResults[stageResults.levelResults.Count - 1];
                    var currentResultIndex = Gameplay.Hub.get_save_data().storySaveSlotArray[difficultyId].get_best_level_result_index(Gameplay.Hub.get_cached_current_level_data(), Gameplay.Hub.get_save_data());
                    if (currentResultIndex >= 0)
                    {
                      lastLevelResult.score += Gameplay.Hub.get_save_data().storySaveSlotArray[difficultyId].stageArray[stageId].levelResultArray[currentResultIndex].score;
                      lastLevelResult.time += Gameplay.Hub.get_save_data().storySaveSlotArray[difficultyId].stageArray[stageId].levelResultArray[currentResultIndex].time;
                    }
                  }
                }
              }
              else if (mode == ModeEnum.story && tierId < 3 && Gameplay.Hub.get_save_data().storySaveSlotArray[Gameplay.Hub.get_save_data().difficultyId].has_completed_campaign() && Gameplay.Hub.survival_allowed())
              {
                State.StateMachine.instance.transition_to(State.ExpFlow.instance);
                transitionDone = true;
              }
            }

            // With no hand-off, the stage ends here, except for story stage 0 level 2 with
            // new_can_move_on 1.
            if (!transitionDone && (levelId == 0 || new_can_move_on == 1 || Gameplay.Hub.get_save_data().show_level_status))
            {
              if (mode == ModeEnum.story && stageId == 0 && levelId == 2 && new_can_move_on == 1)
              {
                // do nothing
              }
              else
              {
                stage_end_transition();
              }
            }

            break;

          case StateEnum.stageStartCutscene:
            transition_to_gameplay();
            break;

          case StateEnum.gameplay:
            if (IsArcade)
            {
              var player0 = Logic.GameEngine.current().get_player();
              // A living player on a single-level stage goes to the summary. A dead player or a
              // multi-level stage records the score and plays again.
              if (!player0.isDead() && stage.levelRefArray.Length <= 1)
              {
                transition_to(StateEnum.summary, 0.5f);
              }
              else
              {
                Gameplay.Hub.get_save_data().arcade_record_player_score(player0.get_player_data().characterId, Gameplay.GameHud.total_score);
                Gameplay.Hub.get_save_data().arcadeScoreByPlayerId.Add(player0.get_player_data().characterId, (-1, Gameplay.GameHud.total_score));
                transition_to(StateEnum.gameplay, 0.5f);
              }
            }
            else if (stageId > 0)
            {
              var player = Logic.GameEngine.current().get_player();
              var charId = player.get_player_data().characterId;
              var hud = Gameplay.GameHud.pop_stage_results(charId);
              var newResult = SaveGame.StorySaveSlot.createFromHudResult(hud, Gameplay.Hub.GameState.current().get_selected_difficulty(), get_stage_save_result_id());
              Gameplay.Hub.get_save_data().update_story_save_slot(newResult, charId);
              Gameplay.Hub.get_save_data().check_achievements();

              if (mode == ModeEnum.story)
              {
                // Story mode marks this character as having completed the stage for the selected
                // difficulty.
                Gameplay.Hub.get_save_data().storySaveSlotArray[Gameplay.Hub.GameState.current().get_selected_difficulty()].tierArray[tierId].stageArray[stageId].playableCompleted[charId] = true;
              }

              // Boss rush on tier 3 updates the challenge entry on each stage. Stage 5 stores the
              // best time, and stages before it submit a running score.
              if (tierId == 3 && mode == ModeEnum.challenge && challenge_type == ChallengeType.bossRush)
              {
                Challenge.update_player_challenge_entry(Challenge.Achievement.AchievementBossRush, 6, player, tierId);
                if (stageId == 5)
                {
                  int bestTime = Challenge.get_best_time_for_this_from_playerIndex(tierId);
                  int score = 0;
                  // -1 means no stored time, so the time and score come from the current event
                  // context instead.
                  if (bestTime == -1)
                  {
                    var context = Challenge.get_current_context();
                    int consecutiveIndex = entr_boss_rush_consecutive_chall_index();
                    bestTime = Challenge.ChallengeInEventContext.get_time_for(consecutiveIndex, context.currentEventType, context.currentEventIndex);
                    score = Challenge.ChallengeInEventContext.get_score_for(consecutiveIndex, context.currentEventType, context.currentEventIndex);
                  }

                  Challenge.TimeRange timeRange = new Challenge.TimeRange() { current = bestTime };
                  bool record_current = false;
                  Challenge.set_best_time(player.get_player_data().playerNumber, timeRange, Challenge.Achievement.AchievementBossRush, 6, ref record_current, Challenge.get_current_context().currentEventIndex);
                  // The run finishes only when set_best_time reports the current time as recorded.
                  if (record_current)
                    Challenge.set_current_as_finished(false, playerScore: score, fromDialog: true);
                }
                else
                {
                  // The score before the level ended plus the current score, sent as a total.
                  int playerScore = player.get_player_data().scoreBeforeLevelEnding + player.get_player_data().score;
                  Challenge.update_best_score(player.get_player_data().playerNumber, player.get_player_data().characterId, 6, 0, playerScore, total: true);
                }
              }

              transition_to(StateEnum.summary, 0.5f);
            }
            else
            {
              transition_to(StateEnum.summary, 0.5f);
            }

            break;

          // Retry always resumes in gameplay after a half-second transition.
          case StateEnum.retry:
            transition_to(StateEnum.gameplay, 0.5f);
            break;
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected sealed override void on_retry()
      {
        // Drops the pending results and restores the music states, then enters retry with no
        // track. on_next later moves retry to gameplay.
        Gameplay.GameHud.pop_stage_results(Logic.GameEngine.current().get_player().get_player_data().characterId);
        set_music_states(atStart: false);
        transition_to(StateEnum.retry, 0.5f, new PlayMusicTrigger(Music.TrackId.NONE));
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected sealed override void on_game_over()
      {
        // The same as on_retry, but with a 2-second transition and no music state reset.
        Gameplay.GameHud.pop_stage_results(Logic.GameEngine.current().get_player().get_player_data().characterId);
        transition_to(StateEnum.retry, 2f, new PlayMusicTrigger(Music.TrackId.NONE));
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected sealed override void on_quit()
      {
        State.StateMachine.instance.transition_to(State.Hub.instance);
      }
    }

    [CommonLib.Tag(6, null, hasId: true)]
    public sealed partial class Versus : GameMode
    {
      public enum StateEnum { loading, gameplay }

      [CommonLib.Tag(1)]
      public int arenaId;
      [CommonLib.Tag(2)]
      public StateEnum state;
      /// <summary>
      /// A team number per player, read by versus code.
      /// </summary>
      [CommonLib.Tag(3)]
      public int[] teamArray;
    }

    [CommonLib.Tag(2, null, hasId: true)]
    public sealed partial class LevelTest : GameMode
    {
      [CommonLib.Tag(1)]
      public CommonLib.AssetRef_s<LevelData> levelDataRef;
      [CommonLib.Tag(2)]
      public int seed;
    }

    [CommonLib.Tag(4, null, hasId: true)]
    public sealed partial class Survival : GameMode
    {
      /// <summary>
      /// Custom survival bonus choice, used together with the other custom fields below.
      /// </summary>
      public enum BonusEnum { normal, none, alwaysOne, alwaysThree, alwaysFour }

      public enum StateEnum { menu, loading, gameplay }

      [CommonLib.Tag(1)]
      public int seed;
      [CommonLib.Tag(2)]
      public int levelId;
      [CommonLib.Tag(3)]
      public StateEnum state;
      [CommonLib.Tag(4)]
      public int totalTime;
      [CommonLib.Tag(5)]
      public int challengeWeekId;
      [CommonLib.Tag(6)]
      public bool isCustom;
      [CommonLib.Tag(7)]
      public BonusEnum customBonus;
      [CommonLib.Tag(8)]
      public int customStartLevelId;
      [CommonLib.Tag(9)]
      public bool customWeekly;
      [CommonLib.Tag(10)]
      public bool customAllPlayersGetBonus;
      [CommonLib.Tag(11)]
      public bool customBossRush;
      [CommonLib.Tag(12)]
      public bool customHazards;
      [CommonLib.Tag(13)]
      public bool customDestroyables;
      [CommonLib.Tag(14)]
      public bool customHeal;
      [CommonLib.Tag(15)]
      public bool customWeapons;
      [CommonLib.Tag(16)]
      public bool customElementalBonuses;
      [CommonLib.Tag(17)]
      public bool customEnemyScaling;
      [CommonLib.Tag(18)]
      public bool customElementalStacking;
    }

    [CommonLib.Tag(7, null, hasId: true)]
    public sealed partial class Training : GameMode
    {
      public enum ModeEnum { lesson, free }

      public enum StateEnum { loading, gameplay }

      [CommonLib.Tag(1)]
      public int stageId;
      [CommonLib.Tag(2)]
      public StateEnum state;
      [CommonLib.Tag(3)]
      public ModeEnum mode;
      [CommonLib.Tag(5)]
      public bool quickLoading;
      [CommonLib.Tag(6)]
      public bool placementMode;
      [CommonLib.Tag(7)]
      public bool isLessonOver;
      /// <summary>
      /// What free training may spawn, kept with the saved training mode.
      /// </summary>
      [CommonLib.Tag(8)]
      public List<MetaGameConfigData.FreeTrainingSpawnable> spawnableList;
    }
  }
}
