/*
 * Holds ObsoleteGameplayGlobals, a set of mutable static tuning values, and LevelData, the
 * editable level asset. LevelData's tagged fields hold the authored settings and group tree, while
 * the underscore-prefixed arrays hold lists derived from it. on_root_asset_modified drops those
 * lists and the level's event registrations after an edit. update_lists sorts the objects of one
 * group by type and splits them into permanent objects and groups, and two computed properties
 * derive the police attack transition and a survival event count.
 */
using System;
using System.Collections.Generic;
using BeatThemAll.Gameplay;
using BeatThemAll.MetaGame;
using CommonLib;
using Microsoft.Xna.Framework.Graphics;
using Math = System.Math;
using System.Collections.Concurrent;

namespace BeatThemAll
{
	/// <summary>
	/// Fields are static and not readonly, so a change made anywhere is seen by every reader.
	/// </summary>
	[Obsolete] public static class ObsoleteGameplayGlobals
	{
		public static int MinAirReductionTime = 20;
		public static float AirReductionCoef = 0.1f; // When hitting a grounded character, this is added to the current KnockResistance Required
		public static float AirLightHitVerticalVelocity = 5.2f;

		public static float DistanceBetweenPlanes = 2f;
		public static fp PlaneShiftSpeed = 1f;
		public static fp MaxCollisionCorrectionPerIteration = 3f;
		public static int CollisionIterationCount = 30;
		public static float CameraFieldOfView = 35.0f;
		public static float CameraNearPlaneDistance = 1.0f;
		public static float CameraXOffsetMax = 0.5f;
		public static float CameraXOffsetDampingFactor = 70.0f;
		public static float CameraXOffsetSpeedMax = 0.01f;
		public static float CameraYAdditionalHeight = 10f;
		public static float CameraDistanceMin = 60f;
		public static float CameraDistanceMax = 100f;
		public static float CameraGroundOffset = 0;
		public static float CameraAspectRatioCoef = 53.1f; // cotangent(fieldOfView_in_radians / 2) * Vector3.Distance(camera.position, focusPosition) * (4.0f / 3.0f)
		public static float CameraSidesXCoef = 0.35f; //Math.Atan2( camera.near.width/2 ) * camera.near.distance * 2

		public static float WallDistanceBehindCharacter = 80; // maximum distance to hit a wall

		public static float MinLifeToCreateContinue = 0.2f;
		public static float MainCharacterMaxLife = 100;
		public static fp BackDashStaminaCost = 1;
	}
	[ProtoRoot (false), EditableAsset ("Level", "lvl_", "Levels")]
	public sealed partial class LevelData : IRootAssetEvents
	{
		[Tag (1, "decor")] public AssetRef_s<DecorData> decorDataRef;
		[Tag (2, "start action")] public FunctionData startAction;
		[Tag (3, "music state"), WwiseState ()] public string musicRef;
		[Tag (13), WwiseState ()] public string comeBackFromBonusMusicState;
		[Tag (10), WwiseBank ()] public string audioBank;
		[Tag (4, "police attack level"), NoAssetLoadingDependency] public AssetRef_s<LevelData> policeAttackLevelDataRef;
		[Tag (5, "police attack direction")] public FixVec2 policeAttackDirection;
		[Tag (6, "police attack position index")] public int policeAttackPosistionId;
		
		[Tag(7), Tooltip("(0,0) for default")] public Vec2 fadeDirectionOverrideIn;
		[Tag(8), Tooltip("(0,0) for default")] public Vec2 fadeDirectionOverrideOut;
		[Tag(14), Tooltip("For the last level that transitions to credits")] public bool fadeDisabled;
		[Tag (9)] public bool isBonus;

		[Tag (11)] public bool charactersForceTeamIdEnabled;

		[ Tag ( 12 ), Tooltip ( "How much to wait (in seconds) before the 'Stage Start', -1 to skip " ) ] public float stageStartAnimationTime;

		[ Tag ( 17 ) ] public bool preventSleepOnGroundInsteadOfDying;

		[ Tag ( 18 ) ] public bool disableCameraCollisionForPlayers;
		[Tag(19)] public fp overrideCameraOffsetMinX;
		[Tag(20)] public fp overrideCameraOffsetMaxX;
		[Tag ( 21 )] public fp cameraStartOffsetFactor;

		[Tag (101, "groups")]
		public LevelObject.Group[] groupArray;

		/// <summary>
		/// Underscore fields carry no Tag, unlike the fields above, and most of them are reset to
		/// null by on_root_asset_modified.
		/// </summary>
		public LevelObject.CharacterSpawner[] _characterSpawnerArray;
		public LevelObject.CameraTrigger[] _cameraTriggerArray;
		public LevelObject.PlayerStartGrid[] _playerStartGridArray;
		public LevelObject.GameplayArena[] _gameplayArenaArray;
		public LevelObject.CustomTrigger[] _customTriggerArray;
		public LevelObject.CharacterTrigger[] _characterTriggerArray;
		public LevelObject.Timeline[] _timelineArray;
		public LevelObject.PickupSpawner[] _pickupSpawnerArray;
		public LevelObject.PhysicalObjectSpawner[] _destroyableSpawnerArray;
		public LevelObject.PoliceAttackPosition[] _policeAttackPositionArray;
		public LevelObject.HazardSpawner[] _hazardSpawnerArray;
		public LevelObject.BallSpawner[] _ballSpawnerArray;
		public LevelObject.DamageWallSpawner[] _damageWallSpawnerArray;
		public LevelObject.AiPosition[] _aiPositionArray;
		public LevelObject.ActivableSpawner[] _activableSpawnerArray;

		public LevelObject.Group[] _groupArray;
		public LevelObject[] _permanentObjectArray;
		public LevelObject[][] _objectArrayBySceneId;
		public LevelObject.Group[] _sceneGroupBySceneId;

		public FunctionData[] _functionDataArray;
		public LevelObject.ChallengeDirector _challengeDirector;

		public CommonLib.FixVec2[] _aiPositionVecArray;

		private void update_lists ( LevelObject[] objectArray, LevelObject.Group group
			, ref Dictionary<System.Type, List<LevelObject>> objectArrayByTypeDict
			, ref LevelObject.Group.GroupTypeEnum prevObjectTypeEnum, ref List<List<LevelObject>> objectArrayByTypeList
			, ref List<LevelObject> permObjectArray, ref List<LevelObject.Group> groupArray )
		{
			// The collections are filled in place, so the ref parameters are read once into
			// locals.
			var objDict = objectArrayByTypeDict;
			var permList = permObjectArray;
			var groupList = groupArray;

			foreach ( var levelObject in objectArray )
			{
				// Character spawners without a character resource are left out of every list.
				if ( levelObject.is_a<LevelObject.ICharacterSpawner> ( out var charSpawner ) )
				{
					if ( charSpawner.CharacterResourceRef.IsNull )
						continue;
				}

				// Challenge events with sceneId 0 and objects not directly under this group are
				// skipped, so each call handles one level of the tree.
				if ( levelObject.is_challenge_event () && levelObject.sceneId == 0 )
					continue;

				var parentGroup = levelObject.get_immediate_parent ();
				if ( parentGroup != group )
					continue;

				var typeList = objDict.GetValueOrDefault ( levelObject.type );
				// A type's list is created the first time an object of that type appears.
				if ( typeList == null )
				{
					typeList = new List<LevelObject> ();
					objDict.Add ( levelObject.type, typeList );
				}

				typeList.Add ( levelObject );

				// Objects that are not groups or scenes and whose parent is not a scene count as
				// permanent. Everything else is cast to Group, so anything under a scene must be a
				// Group or the cast throws.
				if ( levelObject.category != LevelObject.CategoryEnum._group && levelObject.category != LevelObject.CategoryEnum._scene && levelObject.parent.category != LevelObject.CategoryEnum._scene )
					permList.Add ( levelObject );
				else
					groupList.Add ( (LevelObject.Group)levelObject );
			}
		}

		public void on_root_asset_modified ( string obj )
		{
			// _timelineArray and _aiPositionVecArray are not cleared here and keep their contents,
			// so a new derived field must be added to this list to be reset.
			this._characterSpawnerArray = null;
			this._playerStartGridArray = null;
			this._gameplayArenaArray = null;
			this._customTriggerArray = null;
			this._pickupSpawnerArray = null;
			this._destroyableSpawnerArray = null;
			this._policeAttackPositionArray = null;
			this._hazardSpawnerArray = null;
			this._ballSpawnerArray = null;
			this._damageWallSpawnerArray = null;
			this._aiPositionArray = null;
			this._characterTriggerArray = null;
			this._cameraTriggerArray = null;
			this._activableSpawnerArray = null;

			this._groupArray = null;
			this._permanentObjectArray = null;
			this._objectArrayBySceneId = null;
			this._sceneGroupBySceneId = null;
			this._challengeDirector = null;
			this._functionDataArray = null;

			// Also drops every event registration made on this instance.
			EventManager.unregister_all_on_instance ( this );
		}

		/// <summary>
		/// Uses the target level's direction minus this level's when that difference exceeds
		/// epsilon, so (1,0) here and (0,1) there give (-1,1). Otherwise it asks the target level,
		/// following the chain until some direction differs; the chain must reach one that does or
		/// the recursion never ends.
		/// </summary>
		public FixVec2 PoliceAttackTransitionVector => 
			(policeAttackLevelDataRef.data.policeAttackDirection - policeAttackDirection).abs ().greater_than ( FixVec2.epsilon ) 
			? policeAttackLevelDataRef.data.policeAttackDirection - policeAttackDirection
			: policeAttackLevelDataRef.data.PoliceAttackTransitionVector;


		public int SurvivalDynamicEventCount
		{
			get
			{
				// Starts at 2 and adds one for each create or survival timeline with repeat_left
				// from 0 to 100, so three timelines of which two qualify give 4. _timelineArray
				// must be filled first or the loop throws.
				int i = 2;
				foreach ( LevelObject.Timeline d in this._timelineArray )
					if ( d.repeat_left >= 0 && d.repeat_left <= 100
						&& ( d.timelineEventType == LevelObject.Timeline.TimelineEventTypeEnum._create || d.timelineEventType == LevelObject.Timeline.TimelineEventTypeEnum._survival ) )
						++i;
				return i;
			}
		}

	}
}
