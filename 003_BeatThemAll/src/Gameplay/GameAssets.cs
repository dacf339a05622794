/*
 * Holds one play session's simulation state and advances it one frame at a time. advance_one_frame
 * publishes this state and the frame's inputs through the shared game object, sets quiet mode on
 * rollback frames, runs update, and then counts the frame. GameState.update runs only the active
 * level, the last entry of levelStateList, which spawn_level appends and initializes. That level's
 * update runs a fixed order each frame: characters, hits, physical objects, pickups, triggers, the
 * game-over check, robots, decor and cameras. Hazard data and hazard instances, plus a typed
 * reference to level objects, sit alongside as data types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeatThemAll.GameGraphics;
using CommonLib;

namespace BeatThemAll.Gameplay
{
/// <summary>
/// Fields with a Tag number hold the session's state. Fields with a leading underscore and no tag
/// hold per-frame scratch values. The tag numbers do not follow declaration order, so the last
/// field shown does not carry the highest number.
/// </summary>
[ProtoRoot(false)]
public sealed class GameState
{
/// <summary>
/// ThreadStatic gives each thread its own list, shared by every GameState on that thread, and it
/// starts out null on every thread.
/// </summary>
[ThreadStatic]public static List<uint> _tradeHitEffectSpawnedCharacterUidList;
[ThreadStatic]public static List<ElectricBuffShock_s> _electricShockList;
[ThreadStatic]public static List<HazardInstance> _conveyorList;
/// <summary>
/// initialize creates this as an empty dictionary.
/// </summary>
[Tag(64)]public Dictionary<string,int> endTimeByBuffEffect;
/// <summary>
/// advance_one_frame increments this only after update has run, so code running inside a frame sees
/// the count of frames already finished; the first frame runs with 0.
/// </summary>
[Tag(1)] public int framesElapsed;
/// <summary>
/// initialize seeds this with 0.
/// </summary>
[Tag(2)] public RandomGenerator random;
[Tag(3)] public uint onlyCharacterToUpdateUid;
[Tag(18)] public bool freezeEffectEnabled;
/// <summary>
/// initialize sets this to Fix.One.
/// </summary>
[Tag(4)]public Fix gravityMultiplier;
 [Tag(38)]
 [Tooltip("How fast it comes back to 1, per frame.")]
 public Fix gravityMultiplierSpeed;
/// <summary>
/// Indexed by player number, with one entry per element of game.inputsByPlayerId, as sized by
/// initialize.
/// </summary>
[Tag(5)] public PlayerState_s[] playerStateArray;
/// <summary>
/// Created by initialize with the same length as playerStateArray, so index i in both arrays is the
/// same player.
/// </summary>
[Tag(58)] public InternalPlayerState_s[] internalPlayerStateArray;
[Tag(6)] public GameSessionModeEnum mode;
[Tag(50)] public bool cinematicPlayerCollisionsEnabled;
/// <summary>
/// Each spawn pre-increments this before using it as the character's uid. Starting from 0, the
/// first spawned character gets uid 1, and 0 is never handed out by these spawns.
/// </summary>
[Tag(7)] public uint physicalObjectUidCounter;
/// <summary>
/// Used as a stack: spawn_level pushes onto the end, and ActiveLevelState reads the last entry.
/// </summary>
[Tag(8)] public List<LevelState> levelStateList;
/// <summary>
/// No shown code reads or writes this.
/// </summary>
[Tag(10)] public int nextLevelTimer;
[Tag(11)] public string musicStateGroupAndState;
[Tag(13)] public bool policeAttackIsHd;
[Tag(14)] public int policeAttackTimer;
[Tag(15)] public CommonLib.AssetRef_s<GuiNodeData> currentCutsceneDataRef;
[Tag(32)]public int currentCutsceneTimer;
[Tag(16)]public int challengeScore;
[Tag(17)]public bool challengeIsOver;
[Tag(19)]public CommonLib.AssetRef_s<LevelObject> spawnedTimelineRef;
[Tag(20)]public uint characterUidThatSpawnedTimeline;
[Tag(21)] public int spawnedTimelineTimer;
 [Tag(23)]public Fix reinforcementsCounter;
[Tag(24)] public int decorStateStep;
[Tag(25)] public int comboTimer;
[Tag(26)] public int comboHitCount;
 [Tag(28)] public com_to_meta_game.EndSessionEnum endSession;
/// <summary>
/// initialize sets this to Fix.One.
/// </summary>
[Tag(29)]public Fix speedFactor;
[Tag(30)]public Fix cameraOffsetY;
[Tag(41)] public Fix cameraOffsetMinX;
[Tag(42)] public Fix cameraOffsetMaxX;
[Tag(31)] public bool bossMode;
[Tag(34)]public bool isGameOver;
[Tag(35)]public bool displayTrainWarningNear;
[Tag(36)]public bool displayTrainWarningFar;
[Tag(37)]public bool displayTrainWarningHigh;
[Tag(39)] public int versusResult;
[Tag(40)] public int versusEndTimer;
[Tag(43)] public int characterIndexToCheckLineOfSightToTarget;
[Tag(44)] public int gotoBonusTimer;
[Tag(45)] public AssetRef_s<LevelData> gotoBonusLevel;
[Tag(46)] public int gotoBonusReturnSpawnGridId;
[Tag(47)] public int displayGoTimer;
[Tag(48)] public AssetRef_s<SpriteData> goSpriteRef;
[Tag(53)] public bool goUsePosition;
[Tag(54)] public Vec3 goPosition;
[Tag(55)] public bool goBlinkForever;
[Tag(56)] public Vec2 goMovement;
[Tag(49)] public bool bossHasBeenKilled;
[Tag(51)] public OnboardingTutorialModeEnum onboardingTutorialMode;
[Tag(52)] public int onboardingTutorialTimer;
[Tag(59)] public bool skipNextTrainingObjective;
[Tag(60)] public bool trainingInfiniteSpecial;
[Tag(61)] public bool trainingInfiniteStars;
[Tag(62)] public bool trainingInvincibleNPC;
[Tag(63)] public bool trainingDumyAi;
/// <summary>
/// These untagged fields hold values for the current frame only.
/// </summary>
public AssetRef_s<LevelData> _levelToSpawn;
public bool _shouldPopLevel;
public bool[] _tempTeamPresentArray;
/// <summary>
/// GameState.update clears this at the start of each frame, and LevelState.goto_next_scene sets it,
/// so it is true only during the frame in which the scene advanced.
/// </summary>
public bool _didGotoNextSceneThisFrame;

/// <summary>
/// Reads the framesElapsed field.
/// </summary>
public int FramesElapsed{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get => framesElapsed;}
/// <summary>
/// Writes the shared game.isQuietMode flag, which keeps its value until the next call.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void setup_quiet_mode(bool enabled) { game.isQuietMode = enabled; }
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void advance_one_frame(com_to_meta_game.PlayerFrameInputs_s[] inputs, bool isRollbackFrame)
{
 // isRollbackFrame: the frame is simulated again (rollback), so it plays no sound.
 game.state = this;
 // Publishes this frame's inputs, indexed by player id, for the rest of the frame's code.
 game.inputsByPlayerId = inputs;
 setup_quiet_mode(isRollbackFrame);
 update();
 // Counted only after update, so the frame's own code still sees the previous count.
 framesElapsed++;
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void deep_copy(GameState source) {}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void reset_camera_offsets_to_default() {}
/// <summary>
/// The caller must set game.inputsByPlayerId before calling this, because the player arrays take
/// their length from it; advance_one_frame only sets it later. The missing_data parameter is not
/// read by this method.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void initialize(bool missing_data)
{
 // A new session: no level yet, full gravity and speed, and one player state per player input,
 // playing the character that the meta-game's player of that number plays.
 random = new RandomGenerator(0);
 gravityMultiplier = Fix.One;
 speedFactor = Fix.One;
 endTimeByBuffEffect = new Dictionary<string,int>();
 levelStateList = new List<LevelState>();
 // Throws if game.inputsByPlayerId is null. With two inputs, both arrays get two entries.
 playerStateArray = new PlayerState_s[game.inputsByPlayerId.Length];
 internalPlayerStateArray = new InternalPlayerState_s[playerStateArray.Length];
 for (var i = 0; i < playerStateArray.Length; i++)
  playerStateArray[i].unassign();
 var playableList = MetaGame.Configuration.MetaGame.current_config().playerCharacters_list;
 foreach (var player in MetaGame.Logic.GameEngine.current().get_player_list())
  playerStateArray[player.get_player_number()].PlayableIndex = playableList.FindIndex(c => c.id == player.get_character_id());
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void spawn_level(AssetRef_s<LevelData> nextLevelDataRef)
{
 // The new level is the active one (the last of the list) from its first frame.
 var levelState = new LevelState { levelDataRef = nextLevelDataRef };
 // The level is appended before it is initialized, so it is already the active level while its
 // initialize runs.
 levelStateList.Add(levelState);
 // Initializing the level spawns characters through game.state, so game.state must already point
 // at this object.
 levelState.initialize();
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void set_to_previous_music() {}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void update()
{
 // Cleared before the level update, so only a goto_next_scene call during this frame can set it
 // again.
 _didGotoNextSceneThisFrame = false;
 // Throws ArgumentOutOfRangeException if no level has been spawned yet, because ActiveLevelState
 // indexes Count - 1.
 ActiveLevelState.update();
}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void ask_transition_to_next_level()
{
 // The session ends with success: the meta-game moves on to what follows the level.
 endSession = com_to_meta_game.EndSessionEnum.success;
}
/// <summary>
/// The last level state of levelStateList: a level spawned on top of another (bonus) runs until it
/// is popped.
/// </summary>
public LevelState ActiveLevelState{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get => levelStateList[levelStateList.Count - 1];}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void spawn_timeline(ref AssetRef_s<LevelObject> ref_, uint uid) {}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void apply_continue_feedback(int id, bool flag) {}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void add_score(int id, int score, ScoreIncreaseReasonEnum reason) {}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void combo_increase(int id, Fix damage) {}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void combo_reset() {}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void combo_break() {}
public Fix ComboTotalDamages{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get;}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void combo_validate() {}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void combo_update() {}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void record_move(Character c, TrainingMoveEnum m) {}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void on_move_hit(Character c, string r, PhysicalObjectBase t) {}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void on_jump_cancel(Character c, string r, CharacterData.Link l) {}
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public GameState() {}

/// <summary>
/// A struct, so an array element changes only when it is written through its index; a copy held in
/// a local variable does not write back.
/// </summary>
public struct InternalPlayerState_s
{
[Tag(1)] public int lastTimeDidASpecial;
 [Tag(2)] public FixVec2 lastPosition;
 [Tag(3)] public int lastTimeLastPositionWasSet;
 [Tag(4)] public  int previousScrambledScore;
 [Tag(5)] public int respawnTimer;
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void set_last_position(FixVec2 v) {}
}
}

/// <summary>
/// Holds one spawned level: its characters, objects, pickups, cameras and trigger states.
/// GameState.spawn_level creates it and calls initialize once; after that, update runs once per
/// frame while it is the active level.
/// </summary>
public sealed class LevelState
{
 [ThreadStatic]private static List<AssetRef_s<PickupData>> _pickupDataRefList;
 [Tag(13)]public AssetRef_s<LevelData> levelDataRef;
 [Tag(1)]public List<Camera> cameraList;
 [Tag(2)] public List<Character> characterList;
 [Tag(4)]public TriggerInstance_s[] cameraTriggerInstanceArray;
 [Tag(5)]public Fix leftWallX;
 /// <summary>
 /// goto_next_scene increments this.
 /// </summary>
 [Tag(6)]public int sceneId;
 [Tag(7)] public CharacterSpawnerInstance_s[] characterSpawnerInstanceArray;
 [Tag(8)] public TriggerInstance_s[] customTriggerInstanceArray;
 /// <summary>
 /// update_level_scripting creates this on first use. Its entries line up by index with the
 /// character triggers found, in tree order, in the level data.
 /// </summary>
 [Tag(9)] public TriggerInstance_s[] characterTriggerInstanceArray;
 [Tag(10)] public TimelineInstance_s[] timelineInstanceArray;
 /// <summary>
 /// Filled at level start by update_level_object; update_ground_pickups updates each entry every
 /// frame.
 /// </summary>
 [Tag(11)] public List<PickupInstance> pickupList;
 /// <summary>
 /// update_physical_objects_and_remove_destroyed updates enabled entries each frame and removes
 /// disabled ones.
 /// </summary>
 [Tag(12)] public List<PhysicalObjectBase> physicalObjectList;
 [Tag(31)] public List<PhysicalObjectBase> glitchPhysicalObjectList;
 [Tag(14)] public bool isPoliceAttack;
 [Tag(15)] public int returnSpawnGridId;
 [Tag(16)] public List<RobotInstance> robotList;
 [Tag(17)] public ZoneInstance_s[] zoneInstanceArray;
 [Tag(18)] public AiPositionInstance_s[] aiPositionInstanceArray;
[Tag(19)]public Fix constantForce;
[Tag(20)]public bool emergencyTeleportEnabled;
[Tag(21)] public int survivalWaveId;
[Tag(22)]public int survivalEventId;
[Tag(23)]public int survivalTransitionTimer;
[Tag(24)]public int survivalGlitchOnCharactersEndTimer;
[Tag(32)] public int survivalStartDecorAudioEventTimer;
[Tag(34)] public int survivalFightMusicOnStateTimer;
[Tag(25)]public FunctionData.count_ennemies survivalCountEnemiesFunction;
[Tag(26)]public FunctionData.check_enemy_life survivalCheckEnemyLifeFunction;
[Tag(27)]public List<FunctionInstance> functionInstanceList;
[Tag(28)]public int survivalDynamicEventId;
[Tag(29)] public int survivalDynamicEventTimer;
[Tag(33)] public bool survivalOutOfNoInteractionMode;
[Tag(30)]public Dictionary<string,string> decorTagValueByName;
private List<int> _tempIntList;
List<LevelState.GrabRecord_s>  _grabRecordList;
List<CommonLib.FixVec2> _tempPosList;

 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void spawn_ally(int allyId, bool is_continue_spawn) {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void spawn_player_characters_and_allies_for_level_start(bool allowStoryModeSpawn = false)
 {
  // The loop index is the player id, so a player who is not playing leaves a gap in the spawn
  // positions rather than shifting the others. The allowStoryModeSpawn flag is passed on to
  // spawn_player_character.
  for (var i = 0; i < game.state.playerStateArray.Length; i++)
   if (game.state.playerStateArray[i].IsPlaying)
    spawn_player_character(i, allowStoryModeSpawn);
 }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void initialize()
 {
  // Empty lists, one camera showing the level's first screen (centred on it, z its height) with a target that update keeps on the players (no damping), then the players at the level start.
  cameraList = new List<Camera> { new Camera { sizeY = Constants.gameHeight, position = new FixVec3(Constants.gameWidth / 2, Constants.gameHeight / 2, Constants.gameHeight), gotoTarget = new Camera.Target { dampingFactor = Fix.One } } };
  characterList = new List<Character>();
  pickupList = new List<PickupInstance>();
  physicalObjectList = new List<PhysicalObjectBase>();
  glitchPhysicalObjectList = new List<PhysicalObjectBase>();
  robotList = new List<RobotInstance>();
  functionInstanceList = new List<FunctionInstance>();
  decorTagValueByName = new Dictionary<string,string>();
  // Players spawn before the level objects, so they take the lowest uids. For example, with two
  // players and a counter at 0, the players get 1 and 2 and the first scene-start enemy gets 3.
  spawn_player_characters_and_allies_for_level_start();
  update_instance_arrays();
  // The level's decor, built at its start.
  var decorData = levelDataRef.Get().decorDataRef.Exists ? levelDataRef.Get().decorDataRef.Get() : null;
  decorData?.initialize();
  // The shared game.DecorInstance slot is overwritten on each level initialize, and set to null
  // when this level has no decor.
  game.DecorInstance = decorData != null ? new DecorInstance(decorData) : null;
 }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void play_survival_event(int eventId) {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void spawn_player_character(int playerId, bool allowStoryModeSpawn)
 {
  // On the level's player start grid, one grid step to the right per player, in team 0.
  var grid = find_level_object<LevelObject.PlayerStartGrid>(levelDataRef.Get().groupArray);
  // The grid step is multiplied by the player id, so with the grid at x = 100 and offsetScale.x =
  // 40, player 2 starts at x = 180. The height comes from grid.height. Without a grid, every
  // player starts at the origin.
  var position = grid == null ? FixVec3.zero : new FixVec3(grid.position.x + playerId * grid.offsetScale.x, grid.position.y, grid.height);
  // Relies on the PlayableIndex that GameState.initialize stored for this player.
  var dataRef = game.state.playerStateArray[playerId].PlayableCharacter.characterRef.dataRef;
  var character = new Character(ref dataRef, 0, position, playerId);
  // Takes the next uid from the session-wide counter, so uids stay unique across levels that are
  // stacked on top of each other.
  character.uid = ++game.state.physicalObjectUidCounter;
  characterList.Add(character);
 }
 /// <summary>
 /// Searches depth-first in array order and returns the first object of type T, or null if there is
 /// none. A group's children are searched before that group's later siblings.
 /// </summary>
 private static T find_level_object<T>(LevelObject[] array) where T : LevelObject
 {
  foreach (var levelObject in array ?? Array.Empty<LevelObject>())
   if ((levelObject as T ?? (levelObject is LevelObject.Group g ? find_level_object<T>(g.childArray) : null)) is T found)
    return found;
  return null;
 }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_instance_arrays()
 {
  // The objects placed in the level's groups: those spawned at map start become instances.
  var spawned = false;
  // A level with a null groupArray spawns nothing.
  foreach (var group in levelDataRef.Get().groupArray ?? Array.Empty<LevelObject.Group>())
   update_level_object(group, ref spawned);
 }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_level_object(LevelObject levelObject, ref bool spawned)
 {
  // A group hands on to its children; spawned is set once an object has been spawned.
  if (levelObject is LevelObject.Group group)
   foreach (var child in group.childArray ?? Array.Empty<LevelObject>())
    update_level_object(child, ref spawned);
  else if (levelObject is LevelObject.PickupSpawner pickupSpawner && pickupSpawner.spawnAtMapStart)
  {
   var pickup = new PickupInstance { pickupDataRef = pickupSpawner.pickupDataRef, game_event_type = GameEventTypeEnum.spawner, position = new FixVec3(pickupSpawner.position.x, pickupSpawner.position.y, 0) };
   // The pickup's sprite comes from its pickup data asset.
   pickup.dataRef = pickup.pickupDataRef.Asset.spriteRef;
   pickupList.Add(pickup);
   spawned = true;
  }
  else if (levelObject is LevelObject.PhysicalObjectSpawner objectSpawner && objectSpawner.spawnAtMapStart)
  {
   // Unlike characters and pickups, which go straight into this level's lists, destroyables and
   // balls are added through LevelInstance.level.add_object.
   var destroyable = new DestroyableObjectInstance { dataRef = objectSpawner.objectDataRef, spawnerId = objectSpawner.id, pickupDataRef = objectSpawner.pickupDataRef };
   destroyable.sprite.dataRef = destroyable.dataRef.Asset.spriteRef;
   destroyable.init_position(new FixVec3(objectSpawner.position.x, objectSpawner.position.y, 0));
   // The object's life starts at its MaxLife, read after dataRef has been set.
   destroyable.life_init(destroyable.MaxLife);
   LevelInstance.level.add_object(destroyable);
   spawned = true;
  }
  else if (levelObject is LevelObject.BallSpawner ballSpawner)
  {
   // The ball rolls from the spawner at its start velocity.
   var ball = new BallInstance { dataRef = ballSpawner.ballDataRef, velocity = ballSpawner.velocityAtStart, hitObjectList = new List<ProjectileInstance.UidTimer_s>() };
   ball.sprite.dataRef = ball.Data.sprite;
   ball.init_position(new FixVec3(ballSpawner.position.x, ballSpawner.position.y, 0));
   LevelInstance.level.add_object(ball);
   spawned = true;
  }
  else if (levelObject is LevelObject.CharacterSpawner characterSpawner && characterSpawner.type == LevelObject.SpawnerTypeEnum.sceneStart)
  {
   // An enemy (team 1, no player) at the spawner, with the spawner's life when it sets one.
   var dataRef = characterSpawner.characterDataRef;
   var character = new Character(ref dataRef, 1, new FixVec3(characterSpawner.position.x, characterSpawner.position.y, characterSpawner.spawnHeight), Constants.noPlayerId) { spawnerId = characterSpawner.id };
   character.uid = ++game.state.physicalObjectUidCounter;
   // Direction is +1 when the spawner faces right and -1 otherwise.
   character.Direction = characterSpawner.facingRight ? Fix.One : -Fix.One;
   // An override of 0 or less keeps the life the Character constructor gave.
   if (characterSpawner.overrideMaxLife > 0)
    character.life_init(characterSpawner.overrideMaxLife);
   characterList.Add(character);
   spawned = true;
  }
 }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_level_scripting()
 {
  // A character trigger that is active runs its action once, when a player character stands in it.
  var triggers = new List<LevelObject.CharacterTrigger>();
  find_level_objects(levelDataRef.Get()?.groupArray, triggers);
  // The instance array is sized on the first call and never resized afterwards.
  if (characterTriggerInstanceArray == null)
  {
   characterTriggerInstanceArray = new TriggerInstance_s[triggers.Count];
   for (var i = 0; i < triggers.Count; i++)
    characterTriggerInstanceArray[i].active = triggers[i].startActive;
  }
  for (var i = 0; i < triggers.Count; i++)
  {
   var bounds = triggers[i].Bounds;
   // The first player-linked character, in list order, whose xy position lies inside the trigger's
   // bounds.
   var character = characterList.Find(c => c.IsPlayerLinked && bounds.contains(c.Position.xy));
   if (!characterTriggerInstanceArray[i].active || character == null)
    continue;
   // Turned off before the action runs, so the trigger fires once unless something sets it active
   // again.
   characterTriggerInstanceArray[i].active = false;
   var context = new FunctionContext_s(triggers[i]) { character = character };
   // A trigger with no action is still turned off.
   triggers[i].action?.execute(ref context);
  }
 }
 /// <summary>
 /// Collects every object of type T in depth-first order. A Group that is itself a T is added, and
 /// its children are not searched.
 /// </summary>
 private static void find_level_objects<T>(LevelObject[] array, List<T> list) where T : LevelObject
 {
  foreach (var levelObject in array ?? Array.Empty<LevelObject>())
   if (levelObject is T found)
    list.Add(found);
   else if (levelObject is LevelObject.Group g)
    find_level_objects(g.childArray, list);
 }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void goto_next_scene()
 {
  sceneId++;
  // The flag on the game state is what marks this frame; GameState.update clears it at the start
  // of the next frame.
  game.state._didGotoNextSceneThisFrame = true;
 }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void characters_update_state_and_remove_destroyed()
 {
  // While each character runs update_state, game.isUpdating is true and game.character holds that
  // character; both are reset after the loop.
  game.isUpdating = true;
  // Count is read on each pass, so characters added during update_state are also updated in this
  // same pass.
  for (var i = 0; i < characterList.Count; i++)
  {
   game.character = characterList[i];
   characterList[i].update_state();
  }
  game.character = null;
  game.isUpdating = false;
  // Dead characters without a player leave the level.
  characterList.RemoveAll(c => c.Dead && !c.IsPlayerLinked);
 }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void characters_update_replacement() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void characters_detect_grabs() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void characters_move_according_to_grab_constraints() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void characters_update_hits()
 {
  // Every hurt box and active hit box first, then the hits between them.
  foreach (var character in characterList)
  {
   character.update_hurt_box();
   character.pre_update_move_hit();
  }
  // Iterates over a snapshot, so update_move_hit may add or remove characters without breaking the
  // loop. Characters added during this pass get their first hit update on the next frame.
  foreach (var character in characterList.ToArray())
   character.update_move_hit();
 }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void objects_update_collisions_with_background_and_set_previous_position() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_players_last_position() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void respawn_player_characters_and_game_over()
 {
  // Once every player character is dead, the game is over.
  var heroes = characterList.FindAll(c => c.IsPlayerLinked);
  // The Count check matters because TrueForAll returns true on an empty list, so a level with no
  // player characters would otherwise end at once. The isGameOver check makes this run only once.
  if (!game.state.isGameOver && heroes.Count > 0 && heroes.TrueForAll(c => c.Dead))
  {
   game.state.isGameOver = true;
   game.state.endSession = com_to_meta_game.EndSessionEnum.gameOver;
  }
 }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_physical_objects_and_remove_destroyed()
 {
  // Count is read on each pass, so objects added during an update are also updated this frame.
  for (var i = 0; i < physicalObjectList.Count; i++)
  {
   // Robot parts are updated by their robot.
   if (physicalObjectList[i].enabled && physicalObjectList[i] is not RobotPartInstance)
   {
    // game.currentBody names the object being updated, and is reset to null after the loop.
    game.currentBody = physicalObjectList[i];
    physicalObjectList[i].update();
   }
  }
  game.currentBody = null;
  // Objects out of play (destroyed, ended) leave the level.
  physicalObjectList.RemoveAll(o => !o.enabled);
 }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_ground_pickups()
 {
  // ground_update must not add to or remove from pickupList, because a List enumerated with
  // foreach throws if it is modified.
  foreach (var pickup in pickupList)
   pickup.ground_update();
 }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void play_quake(Fix durationS, bool hd) {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_police_attack() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void start_police_attack_transition_out() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_challenge_mode() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_timeline(LevelObject.Timeline t, ref int elapsedFrameCount, ref int currentTimestamp) {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_versus() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_training() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void check_one_character_line_of_sight_to_target() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void teleport_stuck_player(Character c) {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void handle_stuck_players_left_wall() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void update_onboarding_tutorials() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_survival_dynamic_events(List<SurvivalDynamicEvent_s> l) {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_survival() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void on_portal_selected() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void kill_all_enemies(bool towersOnly = false, AssetRef_s<CharacterData>[] killSpecificCharacterDataRefArray = null, bool killAllies = false) {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_time_played_by_character() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void update()
 {
  // Characters update first. Dead non-player characters are removed before hits are computed, so
  // they take no part in this frame's hits.
  characters_update_state_and_remove_destroyed();
  characters_update_hits();
  update_physical_objects_and_remove_destroyed();
  update_ground_pickups();
  update_level_scripting();
  // Runs after the hits, so a player who dies this frame ends the game on this same frame.
  respawn_player_characters_and_game_over();
  // A null robotList is skipped.
  robotList?.ForEach(robot => robot.update());
  // The decor advances by one frame's duration in seconds, computed as a float.
  game.DecorInstance?.update(1f / Game.FPS);
  // Dead player-linked characters remain in characterList, so they still count toward the camera's
  // centre.
  var heroes = characterList.FindAll(c => c.IsPlayerLinked);
  foreach (var camera in cameraList)
  {
   // The camera's target is the middle of the player characters.
   if (camera.gotoTarget != null && heroes.Count > 0)
    camera.gotoTarget.position = heroes.Aggregate(FixVec2.zero, (sum, hero) => sum + hero.Position.xy) / heroes.Count;
   // Each camera is updated even when no players exist.
   camera.update();
  }
 }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public LevelState() {}

struct GrabRecord_s
{
 public Character sourceChr, destChr;
 public CharacterData.Move move;
 public bool isAirGrab;
}
}

/// <summary>
/// Asset data for a hazard; each HazardInstance refers to one through dataRef.
/// </summary>
[ProtoRoot(false)]
[EditableAsset("Hazard","hazard_","Objects")]
public sealed class HazardData
{
 [Tag(1)] public AssetRef_s<AnimatedSpriteData> spriteRef;
 [Tag(15)][Tooltip("For the tube 'distributor' where the spawned\ndestroyable is sandwiched between sprites.")]public AssetRef_s<AnimatedSpriteData> backSpriteRef;
 [Tag(3)][Tooltip("To replace when specified anim is over.\nOnly for the crashing car, really.")]public AssetRef_s<DestroyableObjectData> destroyableVersionRef;
 [Tag(4,"Animation datas")]
 [Tooltip("The hazard will play Idle for 'CyclePhase' amount of time, then launch this anim.\nIf empty it takes anim[0].\nIf more than one, it cycles throught them.\nAlso contains more behaviors active during the animation.")]
 public HazardData.AnimationData_s[]animationHitArray;
[Tag(5)]public int hitCooldownTime;
 /// <summary>
 /// The only field here with no Tag.
 /// </summary>
 public bool IsHeavy;
 [Tag(2)][Tooltip("Not needed if swapping for a destroyable. Also makes the hazard to be triggered.")]public bool despawnAfterFirstHit;
 [Tag(6)][Tooltip("Will still need a hitbox for timing, or for multiple hits. \nBut will hit only if the character is on the ground and in the zone.")]public bool useZoneForHit;
 [Tag(7)][Tooltip("Only used when useZoneForHit = true")]public Zone_s zone;
 [Tag(8)][Tooltip("For sorting.")]public float slope;
 [Tag(11)][Tooltip("For steam jet.")]public bool noSlopeOnIdle;
[Tag(9)][CanBeNull] public FunctionData killEnemyFunction;
[Tag(10)]public AssetRef_s<FeedbackData>constantFeedback;
[Tag(12)]public Zone_s collisionZone;
[Tag(13)]public Zone_s conveyorZone;
[Tag(14)]public RenderLayerEnum layer;
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public HazardData(){}

 /// <summary>
 /// The animation name is tagged through the Name property, which stores it in _name. Position and
 /// Euler carry no tag.
 /// </summary>
 public struct AnimationData_s:CommonLib.INamed
 {
  private string _name;
  [Tag(2,"hits")] public CharacterData.Hit[] hitArray;
  [Tag(3)] public Fix conveyorSpeedX;
  [Tag(4)] public bool loop;
  [Tag(5)]
  [Tooltip("By default, each hit of an animation can hit each character once.\nIf true, a character that is hit will be immune to any continuousHit by this hazard or another for some time,\n   but it will be able to get hit by this same hazard after that.")]
  public bool continuousHit;
  public FixVec3 Position;
  public FixVec3 Euler;
  [Tag(1,"Anim name")]
  public string Name{get => _name; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set{ _name = value; }}
 }
}

/// <summary>
/// A PhysicalObjectBase, so the level's physical-object update can drive it.
/// GameState._conveyorList holds instances of this type.
/// </summary>
[ProtoRoot(false)]
[Tag(11)]
public sealed class HazardInstance : PhysicalObjectBase, ISortedDrawableGroup
{
 /// <summary>
 /// The HazardData asset that this instance plays.
 /// </summary>
 [Tag(1)] public AssetRef_s<HazardData> dataRef;
[Tag(8)]public AnimatedSprite backSprite;
[Tag(2)]public int spawnerId;
 [Tag(6)]public int characterSpawnerId;
 [Tag(3)] public List<uint> hitObjectList;
 [Tag(4)]public uint timer;
 [Tag(5)]public int curAnimId;
 [Tag(7)] public int cooldownTimer;
HazardData Data{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get;}
public override float Slope{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get;}
public override RenderLayerEnum RenderLayer{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get;}
 public LevelObject.HazardSpawner Spawner{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get;}
 public override CommonLib.Zone_s CollisionZone{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get;}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override void setup_wwise_before_post_event() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override void update() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void play_hazard_animation(string animName) {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override void update_hits() {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override void draw(RenderStyleEnum renderStyle = RenderStyleEnum.normal, bool ignoreHue = false) {}
 public override string DisplayName{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get;}
 public bool IsConveyor{[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get;}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void add_children_to_list(ref List<ISortedDrawable>  hazardList) {}
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public HazardInstance() {}
}

/// <summary>
/// Refers to level objects of type T. Only path is tagged; _array and the thread-static list are
/// not.
/// </summary>
public struct LevelObjectRef_s<T> where T: LevelObject
 {
  [Tag(1)] public string path;
  private T[] _array;
  [ThreadStatic]private static List<T> list;
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void rec_add_objects_to_list(LevelObject.Group group) {}
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void update_array(LevelObject o) {}
 }
}
