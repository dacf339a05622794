using CommonLib;

namespace BeatThemAll
{
	/// <summary>
	/// What the character queries read besides the tagged data: the ids of the moves the engine
	/// treats apart, the physics boxes and the initial values.
	/// </summary>
	public sealed partial class CharacterData
	{
		public MoveTable move_table = new MoveTable();
		public PhysicData physic_data = new PhysicData();
		public Init init = new Init();

		/// <summary>
		/// Ids are indexes in moveArray; -1 is no move.
		/// </summary>
		public sealed class MoveTable
		{
			public int move_die_air_id = -1;
			public int move_die_air_heavy_id = -1;
			public int move_super_mario_id = -1;
			public int move_no_guard_grab_id = -1;
			public int move_council_control_id = -1;
			public int move_estela_dash_heavy_id = -1;
			public MoveEntry_s move_punch1_table;
			public MoveEntry_s move_grab_spawned_table;
			public MoveEntry_s move_grab_uppercut_table;
			public MoveEntry_s move_grab_face_bashing_table;
			public MoveEntry_s move_grab_stunned_table;
			public MoveEntry_s move_grab_stunned_table3;
		}

		/// <summary>
		/// A move and its end frame.
		/// </summary>
		public struct MoveEntry_s
		{
			public Move move;
			public int end_f;
		}

		public sealed class PhysicData
		{
			/// <summary>Be-grabbed boxes: held at full height, and held low.</summary>
			public Box_s _dg;
			public Box_s _dg_lrgrav;
			/// <summary>Do-grab box, in front and on both sides.</summary>
			public FixBoundingBox2d_s g_b;
			public FixBoundingBox2d_s g_lr_b;
			public FixBoundingBox2d_s main_ground_hurt_box;
			public Fix hurt_box_ground_depth;
			public Fix main_hurt_box_left_offset;
			public Fix main_hurt_box_right_offset;
			public Fix main_hurt_box_up_offset;
			public Fix main_hurt_box_down_offset;
			public int ai_grab_break_time_plus;
			public int ai_grab_break_time_min;
		}

		public struct Box_s
		{
			public FixBoundingBox2d_s _fixBoundingBox2D_s;
		}

		public sealed class Init
		{
			public PhysicInit physic_init = new PhysicInit();
		}

		public sealed class PhysicInit
		{
			/// <summary>Body-hit and wall-bounce counters reach this value on the hit that counts.</summary>
			public int wall_bounce_damage_counter;
		}

		public enum SpawnerTypeEnum
		{
			none,
			training_dummy,
			showroom_dummy,
		}

		public sealed partial class Hit
		{
			/// <summary>First frame of the move on which the hit is active.</summary>
			public int start_f;
		}

		public partial struct Stance_s
		{
			public bool on_floor;
			public Fix walk_speed_coeff_f;
			public AssetRef_s<FeedbackData> feedback_walk_01;
			public AssetRef_s<FeedbackData> feedback_walk_02;
			/// <summary>Chance (out of fix.ONE_TWENTY_EIGHTH) that feedback_walk_01 plays.</summary>
			public Fix feedback_walk_01_probability;
		}
	}
}
