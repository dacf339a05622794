using System;
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll.Gameplay;

/// <summary>
/// Where a level object sits in its level's tree (scene, parent group, category) and how the level
/// tree labels it.
/// </summary>
public abstract partial class LevelObject
{
   /// <summary>The level this object belongs to.</summary>
   public LevelData ParentLevelData;

   public enum CategoryEnum
   {
      _object, _group, _scene,
   }

   /// <summary>
   /// A spawner of characters; one without a character resource spawns nothing.
   /// </summary>
   public interface ICharacterSpawner
   {
      AssetRef_s<CharacterData> CharacterResourceRef { get; }
   }

   protected virtual string TypeNameForLevelTree => GetType().Name;

   protected virtual string ExtraInfoForLevelTree => "";

   protected static string If(bool condition, Func<string> text) => condition ? text() : "";

   public bool is_a<T>(out T result) where T : class
   {
      result = this as T;
      return result != null;
   }

   public bool is_challenge_event() => this is ChallengeDirector;

   public Group get_immediate_parent() => _parentGroup;

   public LevelObject parent => _parentGroup;

   public CategoryEnum category => this is Group g ? (g.IsScene ? CategoryEnum._scene : CategoryEnum._group) : CategoryEnum._object;

   /// <summary>
   /// 1 + the index of the scene this object is in under the auto-start group; 0 outside any scene.
   /// </summary>
   public int sceneId
   {
      get
      {
         var scene = RootGroup;
         var scenes = ParentLevelData?.AutoStartGroup?.childArray;
         return scene == null || scenes == null ? 0 : Array.IndexOf(scenes, scene) + 1;
      }
   }

   public sealed partial class CharacterSpawner : ICharacterSpawner
   {
      public AssetRef_s<CharacterData> CharacterResourceRef => characterDataRef;
   }

   public sealed partial class Timeline
   {
      public enum TimelineEventTypeEnum
      {
         _create, _survival,
      }

      /// <summary>Repeats still to play.</summary>
      public int repeat_left => loopCount;

      /// <summary>A timeline with a survival event belongs to survival waves; the others create objects.</summary>
      public TimelineEventTypeEnum timelineEventType => survivalEvent != null ? TimelineEventTypeEnum._survival : TimelineEventTypeEnum._create;

      public sealed partial class Keyframe
      {
         [Tag(1)] public int Time { get => _time; set => _time = value; }

         /// <summary>A function key fires at its time, so it never interpolates.</summary>
         public CurveKeyTypeEnum CurveKeyType => CurveKeyTypeEnum.constant;
      }
   }
}

/// <summary>
/// The level's auto-start group (its first group) and the level name it renames.
/// </summary>
public static class LevelDataTreeExtensions
{
   static readonly ConditionalWeakTable<LevelData, string> _names = new ConditionalWeakTable<LevelData, string>();

   /// <summary>
   /// The object's class. An extension, so that the spawner's and timeline's own tagged type
   /// fields stay the only members of that name the serializer sees.
   /// </summary>
   extension(LevelObject levelObject)
   {
      public Type type => levelObject.GetType();
   }

   extension(LevelData data)
   {
      public LevelObject.Group AutoStartGroup => data.groupArray != null && data.groupArray.Length > 0 ? data.groupArray[0] : null;

      public string Name
      {
         get => _names.TryGetValue(data, out var name) ? name : null;
         set => _names.AddOrUpdate(data, value);
      }
   }
}
