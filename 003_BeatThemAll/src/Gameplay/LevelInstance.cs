using System;
using System.Collections;
using System.Collections.Generic;
using CommonLib;
using CommonLib.Wwise;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// The running level as the physical objects, the camera and the scripts see it. It reads the
	/// current LevelState (game.LevelState) and keeps the camera's render setup (viewport, matrices).
	/// </summary>
	public static class LevelInstance
	{
		public static LevelRuntime level = new LevelRuntime();
	}

	public sealed partial class LevelRuntime
	{
		public sealed class Viewport_s
		{
			public Vec2 Position;
			public Vec2 Size;
			public Fix AspectRatio = Constants.gameWidth / Constants.gameHeight;
			public Fix Height = Constants.gameHeight;
		}

		public sealed class Setup_s
		{
			/// <summary>Render resolution the camera keeps its aspect and default height from.</summary>
			public Viewport_s _viewport = new Viewport_s();
		}

		public Setup_s Setup = new Setup_s();
		/// <summary>Level-space rectangle the camera shows.</summary>
		public Viewport_s _viewport = new Viewport_s();
		public Matrix4x4 _proj_mat = Matrix4x4.Identity;
		public Matrix4x4 _inv_proj_mat = Matrix4x4.Identity;
		public Matrix4x4 _view_mat = Matrix4x4.Identity;
		public Matrix4x4 _inv_view_fix_mat = Matrix4x4.Identity;
		public Matrix4x4 _view_fix_mat = Matrix4x4.Identity;
		public Matrix4x4 _proj_display_mat = Matrix4x4.Identity;
		/// <summary>Frames skipped by the last render step (acceleration of the camera).</summary>
		public int skipped_count_last;
		public bool draw_order_list_changed;
		public WwiseManager wwise_manager = new WwiseManager();
		public float world_alpha = 1f;
		private readonly Stack<float> _worldAlphaStack = new Stack<float>();

		/// <summary>The level being played, null before a game has a level.</summary>
		public LevelState LevelState => game.state?.levelStateList != null && game.state.levelStateList.Count > 0 ? game.LevelState : null;

		LevelState State => LevelState;

		public int FrameNumber => game.state != null ? game.state.framesElapsed : 0;

		public Camera Camera => State != null && State.cameraList != null && State.cameraList.Count > 0 ? State.cameraList[0] : null;

		public FixVec3 CameraPosition => Camera != null ? Camera.position : FixVec3.zero;

		public bool IsLoadingFinish => true;

		/// <summary>The level's data.</summary>
		public LevelData Data => game.LevelData;

		/// <summary>
		/// Scroll offset of the screen: minus the camera's top-left corner, in pixels.
		/// </summary>
		public Vec2 screenSpacePositionTempCam
		{
			get
			{
				if (Camera == null)
				{
					return Vec2.zero;
				}
				var bounds = Camera.LevelSpaceBounds;
				var pixels = Constants.levelSpacePixelsPerMeter.FloatValue;
				return new Vec2(-bounds.min.x * pixels, -bounds.min.y * pixels);
			}
		}

		//--------------------------------------------------------- bodies
		/// <summary>Characters first, then the other physical objects.</summary>
		public int body_count => (State?.characterList?.Count ?? 0) + (State?.physicalObjectList?.Count ?? 0);

		public PhysicalObjectBase body_at(int i)
		{
			var chrCount = State?.characterList?.Count ?? 0;
			return i < chrCount ? State.characterList[i] : State.physicalObjectList[i - chrCount];
		}

		public PhysicalObjectBase get_object_from_uid(uint uid)
		{
			for (var i = 0; i < body_count; ++i)
			{
				var body = body_at(i);
				if (body.uid == uid)
				{
					return body;
				}
			}
			return null;
		}

		/// <summary>Gives the object the next physical object uid and puts it in the level.</summary>
		public void add_object(PhysicalObjectBase o)
		{
			o.uid = ++game.state.physicalObjectUidCounter;
			State.physicalObjectList.Add(o);
			draw_order_list_changed = true;
		}

		public void add_object(RobotJointInstance o)
		{
			jointList.Add(o);
		}

		public readonly List<RobotJointInstance> jointList = new List<RobotJointInstance>();

		/// <summary>The level object with this id, searched through the level's group tree.</summary>
		public LevelObject get_level_object_from_uid(int id)
		{
			return find_level_object(State.levelDataRef.Asset.groupArray, id);
		}

		static LevelObject find_level_object(LevelObject[] array, int id)
		{
			if (array == null)
			{
				return null;
			}
			foreach (var o in array)
			{
				if (o.id == id)
				{
					return o;
				}
				var found = o is LevelObject.Group g ? find_level_object(g.childArray, id) : null;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		//--------------------------------------------------------- players
		public Character[] heroArray
		{
			get
			{
				var heroes = new List<Character>();
				if (State?.characterList != null)
				{
					foreach (var chr in State.characterList)
					{
						if (chr.IsPlayerLinked)
						{
							heroes.Add(chr);
						}
					}
				}
				return heroes.ToArray();
			}
		}

		public Character[] Heroes => heroArray;

		public uint HeroUid => heroArray.Length > 0 ? heroArray[0].uid : 0;

		public Character[] GetTeamAssetArray(int teamId)
		{
			return State.characterList.FindAll(c => c.teamId == teamId).ToArray();
		}

		public sealed class Gameplay_s
		{
			public int PlayerCount => game.PlayerCount;

			public ProjectileInstance spawn_projectile(PhysicalObjectBase source, AssetRef_s<ProjectileData> dataRef, string audioKey, int delay, FixVec3 position)
			{
				var projectile = new ProjectileInstance
				{
					dataRef = dataRef,
					delayTimer = delay,
					teamId = source.teamId,
					playerId = source.playerId,
					hitObjectList = new List<ProjectileInstance.UidTimer_s>(),
				};
				projectile.sprite = new AnimatedSprite();
				projectile.sprite.dataRef = dataRef.Asset.spriteRef;
				projectile.init_position(position);
				projectile.Direction = source.Direction;
				// It flies straight ahead, at its start speed.
				projectile.velocity = new FixVec3(dataRef.Asset.startSeekMinSpeedX * source.Direction, 0, 0);
				projectile.Source = source as Character;
				LevelInstance.level.add_object(projectile);
				return projectile;
			}
		}

		public readonly Gameplay_s Gameplay = new Gameplay_s();

		public sealed partial class GameplayState_s
		{
			/// <summary>Kind of the script function running, null between scripts.</summary>
			public FunctionEnum? current_script_function_entry;

			public Character get_player(int playerId)
			{
				return game.LevelState.characterList.Find(c => c.playerId == playerId);
			}
		}

		public readonly GameplayState_s gameplay_state = new GameplayState_s();

		//--------------------------------------------------------- ground and objects
		/// <summary>
		/// The ground of the gameplay plane: flat at altitude 0.
		/// </summary>
		public sealed class Ground_s
		{
			public Fix get_jump_slope(Fix x, Fix y) => 0;

			public Fix get_altitude(FixVec2 position) => 0;

			/// <summary>On flat ground the speed is kept; the box is the one the move sweeps.</summary>
			public (FixVec3, FixBoundingBox3d_s) convert_vector_slope(FixVec3 speed, FixVec3 position)
			{
				return (speed, new FixBoundingBox3d_s(position, position + speed));
			}
		}

		public readonly Ground_s Ground = new Ground_s();

		/// <summary>
		/// Where each object is, by uid.
		/// </summary>
		public sealed class ObjectMap_s
		{
			public PhysicalObjectBase try_get_object(uint uid) => LevelInstance.level.get_object_from_uid(uid);

			public void move(LevelRuntime level, PhysicalObjectBase o, FixVec3 position) => o.Position = position;

			public void move(LevelRuntime level, RobotInstance o, FixVec3 position) => o.position = position;
		}

		public readonly ObjectMap_s objectMap = new ObjectMap_s();

		public RobotArray_s robotArray => new RobotArray_s(State.robotList);

		/// <summary>Robots by uid (RobotPartInstance.robotId holds its robot's uid).</summary>
		public readonly struct RobotArray_s
		{
			readonly List<RobotInstance> _list;
			public RobotArray_s(List<RobotInstance> list) => _list = list;
			public RobotInstance this[int uid] => _list.Find(r => r.uid == uid);
		}

		//--------------------------------------------------------- survival
		/// <summary>
		/// The survival wave being played: its id and the enemy categories it spawns from.
		/// </summary>
		public readonly struct SurvivalWave_s
		{
			public readonly int waveId;
			public readonly SurvivalEnemyCategoryData[] spawnerArray;

			public SurvivalWave_s(int waveId, SurvivalEnemyCategoryData[] spawnerArray)
			{
				this.waveId = waveId;
				this.spawnerArray = spawnerArray;
			}
		}

		public sealed class SurvivalState_s
		{
			/// <summary>Categories the waves spawn enemies from; the survival config's when not set.</summary>
			public SurvivalEnemyCategoryData[] enemyCategoryArray;

			public SurvivalWave_s Wave => new SurvivalWave_s(game.LevelState.survivalWaveId, enemyCategoryArray ?? main.SurvivalConfig.enemyCategoryArray);
		}

		public readonly SurvivalState_s SurvivalState = new SurvivalState_s();

		//--------------------------------------------------------- drawing
		public void push_world_alpha_world_color() => _worldAlphaStack.Push(world_alpha);

		public void pop_world_alpha_world_color() => world_alpha = _worldAlphaStack.Pop();

		// Debug shapes (hit boxes, markers) are only drawn by the editor build.
		public void draw_quad_3d(Color_s color, FixBoundingBox3d_s box, FixVec3 position, Fix direction, bool filled) { }

		public void draw_face_camera(Fix size, Vec3 position, Vec3 offset, Color_s color) { }

		public void draw_face_camera(Fix size, FixVec3 position, Vec3 offset, Color_s color) { }

		public void draw_line(Color_s color, FixVec3 a, FixVec3 b) { }
	}
}
