/*
 * Defines the serializable model of level objects: an abstract base with id, position and name,
 * and sealed subclasses for groups, triggers, arenas, spawners, timelines and markers, with most
 * fields carrying a numeric Tag. Groups hold their children in childArray, while each object keeps
 * a non-serialized _parentGroup link that RootGroup climbs to find the top group of its level.
 * Group's Name setter also renames the owning level data when the group is that level's auto-start
 * group. Spawner classes build level-tree labels from their asset references. A generic struct at
 * the end keeps only a uid and resolves it to a live physical object on each read.
 */
using System;
using CommonLib;
using static CommonLib.math;

namespace BeatThemAll.Gameplay;

[EditableAsset("Timeline", "timeline_", "Objects")]
public abstract partial class LevelObject : INamed
{
   [Tag(1)] public int id;
   [Tag(2)] public FixVec2 position;
   [Tag(20)] public string name;
   
   // Not serialized
   public Group _parentGroup; 
   public int _globalTypeSpecificId;
   
   [Tag(13, "object group")]
   [YamlPreviousName("LevelGroup")]
   public sealed class Group : LevelObject, IProbability
   {
      public enum GroupTypeEnum
      {
         scene, permanent, sceneNoAutoEnd, // `permanent` objects won't be reloaded when retrying a level.
      }
      
      /// <summary>
      /// Child objects of this group; RootGroup climbs through each object's _parentGroup link and
      /// never reads this array.
      /// </summary>
      [Tag(6, "objects")] public LevelObject[] childArray;
      [Tag(7)] public GroupTypeEnum groupType;
      [Tag(17)] public int overrideMaxEnnemiesForReinforcements;
      [Tag(18)][WwiseEvent] public string endOfSceneEvent;
      [Tag(19)][WwiseState] public string endOfSceneState;
      [Tag(20)]public int survivalProbability; // For survival mode. Useless for level tree objects.
      
      /// <summary>
      /// Backing store for the Name override; groups do not read or write the base name field.
      /// </summary>
      private string _groupName;
      
      /// <summary>
      /// Groups replace the base property, whose setter discards values, so a group's name can be
      /// assigned and read back.
      /// </summary>
      [Tag(1)]
      public sealed override string Name
      {
         // The value is stored only in _groupName.
         get => _groupName;
         set
         {
            // ReferenceEquals tests identity, so only the exact auto-start group instance copies
            // its new name onto the level data; any other group changes only its own name.
            if (ReferenceEquals(this, ParentLevelData.AutoStartGroup)) ParentLevelData.Name = value;
            
            _groupName = value;
         }
      }

      /// <summary>
      /// Both scene and sceneNoAutoEnd count as scenes, which leaves permanent as the only
      /// non-scene type, and RootGroup returns any scene group as its own root.
      /// </summary>
      public bool IsScene => groupType is GroupTypeEnum.scene or GroupTypeEnum.sceneNoAutoEnd;
      /// <summary>
      /// Exposes survivalProbability unchanged through IProbability.
      /// </summary>
      public int Probability => survivalProbability;
   }

   [Tag(14, "challenge director")]
   public sealed class ChallengeDirector : LevelObject
   {
      [Tag(2)] public float[] challengeStarThreshold;
      [Tag(3)] public int startScore;
      [Tag(4)] public int maxScore;
      [Tag(5)] public ChallengeRuleEnum[] challengeRuleArray;
      [Tag(6)] [CanBeNull] public DifficultySettings overrideDifficultySettings;
   }

   [Tag(3, "camera trigger")]
   [YamlPreviousName("TriggerPoint")]
   public sealed class CameraTrigger : LevelObject
   {
      public enum ConditionEnum
      {
         inside,
         leftOfLeftBound,
         rightOfLeftBound,
         leftOfRightBound,
         rightOfRightBound,
         lowerThanBottomBound,
         higherThanBottomBound,
         lowerThanTopBound,
         higherThanTopBound,
      }
      
      [Tag(2)] public ConditionEnum condition;
      [Tag(1)] public FunctionData action;
      // The size/bounds is defined by a preprocessing.
   }

   [Tag(6, "gameplay arena")]
   public sealed class GameplayArena : LevelObject
   {
      [Tag(1)] public Fix width;
      [Tag(2)] public bool enableVerticalCameraCollisionsForNpcs;
   }

   [Tag(7, "(obsolete) custom trigger")]
   public sealed class CustomTrigger : LevelObject
   {
      [Tag(1)] public FunctionData condition;
      [Tag(2)] public FunctionData action;
   }

   [Tag(8, "character trigger")]
   public sealed class CharacterTrigger : LevelObject
   {
      public enum TypeEnum
      {
         players, all,
      }
      
      [Tag(1)] public FixVec2 size;
      [Tag(2)] public TypeEnum type;
      [Tag(4)] public bool startActive;
      [Tag (5), Tooltip("Only works for players. Requires a time to push the stick in a direction.")]
      public IntVec2 dirTimeRequired = new IntVec2(-1, -1);
      [Tag(3)] public FunctionData action;
      [Tag(6)] public bool allPlayersMustBeStandOrJump;
      [Tag(7)] public bool characterMustBeStandWalk;
      
      public FixBoundingBox2d_s Bounds
      {
         // A new box is built on every read from the current position and size, so moving or
         // resizing the trigger needs no extra update.
         get { return new FixBoundingBox2d_s(position.x, position.y, size.x, size.y); }
      }
   }

   [Tag(16, "hazard spawner")]
   public sealed class HazardSpawner : LevelObject
   {
      protected override string TypeNameForLevelTree => "Hazard";
      /// <summary>
      /// Gives ": " followed by the referenced hazard's name when the reference is valid, otherwise
      /// "missing ref" with no colon.
      /// </summary>
      protected override string ExtraInfoForLevelTree => objectDataRef.IsValid ? $": {objectDataRef.Name}" : "missing ref";
      
      [Tag(1, "Object")] public AssetRef_s<HazardData> objectDataRef;
      [Tooltip("If true, does not spawn at level start.")]
      [Tag(2, "Script spawn")] public bool useTrigger;
      [Tooltip("In frames, -1 to wait for triggers")]
      [Tag(3, "Cycle duration")] public int cycleDuration;
      [Tooltip("In frames. To (de)sync hazards.")]
      [Tag (4, "Cycle phase")] public int cyclePhase;
      [Tag(5, "pickup in spawned destroyable")] public AssetRef_s<PickupData> pickupDataRef;
      [Tag(6)] public bool flipX;
      [CanBeNull, Tag(7)] public FunctionData spawnFunction;
      [Tag(8)] public string spawnAnimationName;
   }

   [Tag(17, "ball spawner")]
   public sealed class BallSpawner : LevelObject
   {
      protected override string TypeNameForLevelTree => "Hazard";
      protected override string ExtraInfoForLevelTree => ballDataRef.IsValid ? $": {ballDataRef.Name}" : "missing ref";
      
      [Tag(1, "ball")] public AssetRef_s<BallData> ballDataRef;
      /// <summary>
      /// Defaults to 0.15, converted from a double into the fixed-point type.
      /// </summary>
      [Tag(2, "velocity at start")] public Fix velocityAtStart = (Fix)0.15;
   }

   [Tag(19, "damage wall spawner")]
   public sealed class DamageWallSpawner : LevelObject
   {
      [Tag(1, "wall")] public AssetRef_s<DamageWallData> wallDataRef;
      /// <summary>
      /// Starts as a 1 by 1 square; the editor drag limits each axis to the range 0 to 32.
      /// </summary>
      [Tag(2), Drag(min = 0, max = 32)] public FixVec2 size = new FixVec2(1.0, 1.0);
      [Tag(3, "skew angle"), Tooltip("To skew the square for perspective, no rotation.")] public Fix angle;
   }
   
   [Tag(21, "activable spawner")]
   public sealed class ActivableSpawner : LevelObject
   {
      protected override string TypeNameForLevelTree => "Activable";
      protected override string ExtraInfoForLevelTree => dataRef.IsValid ? $": {dataRef.Name}" : "missing ref";
      
      [Tag(1, "data")] public AssetRef_s<ActivableData> dataRef;
      [Tag(2), CanBeNull, Tooltip("Called when going from deactivated to activated.")] public FunctionData onJustActivated;
      [Tag(3)] public bool flipX;
   }

   [Tag(5, "player start grid")]
   public sealed class PlayerStartGrid : LevelObject
   {
      /// <summary>
      /// Defaults to no scaling (1, 1); the editor drag moves in steps of 0.01 between 0 and 2.
      /// </summary>
      [Tag(1)][Drag(0.01f, min: 0, max: 2)] public FixVec2 offsetScale = new FixVec2(1, 1);
      [Tag(2)] public Fix height;
   }

   [Tag(4, "character spawner")]
   public sealed partial class CharacterSpawner : LevelObject
   {
      [Tag(1, "character")] public AssetRef_s<CharacterData> characterDataRef;
      [Tag(2, "spawn action")] public FunctionData spawnAction;
      [Tag(3, "type")] public SpawnerTypeEnum type;
      [Tag(4, "size")] public FixVec2 size;
      [Tag(5, "distance from camera border")] public Fix distanceFromCameraBorder;
      [Tag(6, "spawn side")] public SpawnSideEnum side;
      /// <summary>
      /// Starting behavior tree, given either as a reference to a tree asset or as inline data.
      /// </summary>
      [Tag(7, "starting ai")] public AssetRefOrInline_s<BtNodeData> btStartRootRef;
      [Tag(8, "training dummy")] public bool trainingDummy;
      [Tag(9)] public Fix spawnHeight;
      [Tag(10), Drag(0.01f)] public FixVec3 spawnSpeed;
      [Tag(11, "weapon")] public AssetRef_s<PickupData> weaponRef;
      [Tag (12), Tooltip("Is this still useful? Putting the spawn far enough in depth should do it, shouldn't it?")]
      public Character.SpawnRenderingEnum spawnRendering = Character.SpawnRenderingEnum.none;
      [Tag (13)] public bool facingRight;
      [Tag (14, "visible object")] public AssetRef_s<HazardData> visualDataRef;
      [Tag (15)] public bool checkMaxEnnemiesForReinforcements;
      [Tag (16)] public Fix overrideMaxLife;
      /// <summary>
      /// Unlike the other numeric fields, startStance and forceTeamId default to -1 and minimumLife
      /// to Fix.One rather than zero.
      /// </summary>
      [Tag (17)] public int startStance = -1;
      [Tag (18)] public Fix minimumLife = Fix.One;
      [Tag (19)] public int forceTeamId = -1;
      /// <summary>Dummy kind of the spawned character (training, showroom); none for a normal spawn.</summary>
      public CharacterData.SpawnerTypeEnum spawner_type;
      public bool Exclusive;
      public string LocatorName;
      /// <summary>
      /// Defaults to (1, 1).
      /// </summary>
      [Tag (20)] public FixVec2 multiplyOffset = new FixVec2(1.0, 1.0);

      protected override string TypeNameForLevelTree => "CharacterSpawner";
      /// <summary>
      /// Label for an invalid character reference starts with "- " instead of the ": " used for a
      /// valid one.
      /// </summary>
      protected override string ExtraInfoForLevelTree => characterDataRef.IsValid ? $": {characterDataRef.Name}" : "- missing character";
      /// <summary>
      /// Built on each read from position and size, in the same way as CharacterTrigger.Bounds.
      /// </summary>
      public FixBoundingBox2d_s SpawnZone => new FixBoundingBox2d_s(position.x, position.y, size.x, size.y);
   }

   [Tag(10, "pickup spawner")]
   public sealed partial class PickupSpawner : LevelObject
   {
      protected override string TypeNameForLevelTree => "Pickup";
      /// <summary>
      /// A null and an empty random array are handled alike. Example: a valid pickup named Apple
      /// with three random entries gives ": Apple / 3 rand. objects"; an invalid pickup with two
      /// entries gives ": 2 rand. objects"; an invalid pickup with no entries gives "missing ref".
      /// </summary>
      protected override string ExtraInfoForLevelTree => pickupDataRef.IsValid
         ? $": {pickupDataRef.Name}{If(randomPickupArray != null && randomPickupArray.Length > 0, () => $" / {randomPickupArray.Length} "+ "rand. objects")}"
         : (randomPickupArray != null && randomPickupArray.Length > 0 
            ? $": {randomPickupArray.Length} rand. objects" : "missing ref");
      
      [Tag(1, "pickup")] public AssetRef_s<PickupData> pickupDataRef;
      /// <summary>
      /// Alternative pickups; their count appears in the level-tree label whether or not
      /// pickupDataRef is valid.
      /// </summary>
      [Tag(3)] public AssetRef_s<PickupData>[] randomPickupArray;
      [Tag(2)] public bool spawnAtMapStart;
      [Tag(4)] public bool flipX;
   }

   [Tag(11, "destroyable spawner")]
   public sealed class PhysicalObjectSpawner : LevelObject
   {
      protected override string TypeNameForLevelTree => "Breakable";
      protected override string ExtraInfoForLevelTree => objectDataRef.IsValid ? $": {objectDataRef.Name}" : "missing ref";
      
      [Tag(1, "object")] public AssetRef_s<DestroyableObjectData> objectDataRef;
      [Tag(2, "pickup")] public AssetRef_s<PickupData> pickupDataRef;
      [Tag(3, "zone to activate once destroyed"), Tooltip("Will also desactivate the given zone when spawning the destroyable.")]
      public string zoneToActivate;
      [Tag(4)] public bool flipX;
      [Tag(5)] public bool spawnAtMapStart;
      [Tag(6), CanBeNull] public BonusOnDestroyable bonusOnDestroyable;
      [Tag(7)] public bool activeOutsideOfTheScreen;
      [Tag(8), CanBeNull] public FunctionData destroyedFunction;
   }

   [Tag(9, "timeline")]
   public sealed partial class Timeline : LevelObject
   {
      [Tag(1)] public Keyframe[] keyframeArray;
      [Tag(2), Drag(speed = 0.5f, min = 0, max = 18000)] public int editorFrameCount;
      [Tag(3, "start active")] public bool defaultActive;
      /// <summary>
      /// Editor drag keeps the value between 1 and 600.
      /// </summary>
      [Tag(4, "frame duration"), Drag(speed = 0.2f, min = 1, max = 600), Tooltip("How many game frame per timeline frame.")]
      public int frameDuration;
      [Tag(5)] public int loopCount;
      [Tag(6)] public int minimumPlayerCount;
      [Tag(8)] public int minimumDifficultyId;
      [CanBeNull, Tag(7)] public SurvivalEvent survivalEvent;
      
      // Not serialized
      public Keyframe[] _sortedKeyframeArray;

      public sealed partial class Keyframe : IKeyframe
      {
         private int _time;
         [Tag(2)] public FunctionData function;
      }

      /// <summary>
      /// Optional survival-mode settings; the field holding it may be null.
      /// </summary>
      public sealed class SurvivalEvent
      {
         [Tag(1)] public int probability;
         [Tag(2)] public int startTime;
         [Tag(3)] public int startTimeVar;
         [Tag(4)] public int intervalTime;
         [Tag(5)] public int intervalTimeVar;
         [Tag(6)] public ComparisonEnum decorStateStepComparison;
         [Tag(7)] public int decorStateStepRef;
         [Tag(8)] public bool deactivateAtWaveEnd;
         [Tag(9)] public bool forceIfBoss;
      }
   }

   [Tag(12, "(obsolete) police attack position")]
   public sealed class PoliceAttackPosition : LevelObject
   {
   }

   /// <summary>
   /// Has no fields of its own, so its id, position and name carry all of its data.
   /// </summary>
   [Tag(18, "AI position")]
   public sealed class AiPosition : LevelObject
   {
   }

   /// <summary>
   /// Non-group objects ignore names assigned through this property and read back the serialized
   /// name field, which this setter does not touch.
   /// </summary>
   public virtual string Name { get => name; set {} }

   /// <summary>
   /// Empty virtual hook; none of the classes here override it.
   /// </summary>
   public virtual void on_asset_modified() { }

   public enum ChallengeRuleEnum
   {
     timer, noJump, noSpecialAttacks, noGrabs, lifeAt1, gravityDouble, gravityHalf,
   }

   public enum SpawnSideEnum { random, left, right, }

   public enum SpawnerTypeEnum { position, offScreen, sceneStart, }

   /// <summary>
   /// Returns the group at the top of this object's chain of groups, meaning the ancestor whose
   /// parent is the level's AutoStartGroup, or the object itself when it is a scene group.
   /// </summary>
   public Group RootGroup
   {
      get
      {
         // A scene group returns itself at once, even if it is nested below another group; a
         // permanent group falls through and starts the climb from its parent.
         if (this is Group g && g.IsScene) return g; // Important to not go too deep!
         
         // Example: an object in scene S, which sits directly under the auto-start group, starts
         // with S; S's parent is the auto-start group, so the loop stops and S is returned. For an
         // object placed directly in the auto-start group, the climb starts at that group and
         // keeps going unless its own parent is the auto-start group; if the chain runs out first,
         // the result is null.
         var currentGroup = _parentGroup;
         // The loop never checks IsScene, so the group returned is whatever ancestor sits directly
         // below the auto-start group.
         while (currentGroup != null && (!ReferenceEquals(currentGroup._parentGroup, ParentLevelData.AutoStartGroup) || currentGroup == null)) // Second group point to all your levels.
            currentGroup = currentGroup._parentGroup;
         return currentGroup;
      }
   }
}

/// <summary>
/// Stores only a uid, so it can be serialized under tag 1 and copied by value; the object is looked
/// up again on each read of Value.
/// </summary>
public struct PhysicalObjectRef_s<T> where T : PhysicalObjectBase
{
   [Tag(1)] public uint uid;
   
   public PhysicalObjectRef_s(uint uid) => this.uid = uid;
   /// <summary>
   /// Copies the uid at construction and keeps no link to obj, which must not be null because its
   /// uid is read here.
   /// </summary>
   public PhysicalObjectRef_s(T obj) => uid = obj.uid;
   /// <summary>
   /// A uid of 0 gives null without a lookup. Any other uid gives the object found by
   /// TryGetObjectFromUid, or null when that lookup fails.
   /// </summary>
   public T Value => uid > 0 ? PhysicalObjectBase.TryGetObjectFromUid<T>(uid, out var obj) ? obj : null : null;
}
