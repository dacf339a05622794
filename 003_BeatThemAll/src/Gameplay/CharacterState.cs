/*
 * Base of the character state machine: subclasses override the empty begin, update, freeze,
 * struggle, hit-box and end hooks, and ChangeState ends this state, puts a new instance of the
 * requested type in Character.state and begins it. receive_hit records the hit in thread-static
 * fields and sends a living character to StandHit. start_move sets up a move and enters StandMove,
 * and UpdateMove steps its animation until it returns the character to StandWalk.
 */
using System;
using System.Collections.Generic;
using CommonLib;
using Microsoft.Xna.Framework;

namespace BeatThemAll.Gameplay
{
	public abstract class CharacterState
	{
		public Character Character { get; set; }
		
		[ThreadStatic] static List<RatedAnimation_s> tempAnimList;
		/// <summary>
		/// These fields are thread-static, so each thread has its own copy starting at default
		/// values; receive_hit overwrites contextSource, contextHitData and contextImpactPos on
		/// each call, so they describe that thread's latest hit.
		/// </summary>
		[ThreadStatic] public static CharacterData.Hit contextHitData;
		[ThreadStatic] public static bool contextBodyHit;
		[ThreadStatic] public static PhysicalObjectBase contextSource;
		[ThreadStatic] public static Vec3 contextImpactPos;
		[ThreadStatic] public static int contextDirection;
		[ThreadStatic] public static int contextSourceTeamId;
		[ThreadStatic] public static int contextSourcePlayerId;
		[ThreadStatic] public static bool contextTouchGroundHit;
		[ThreadStatic] public static bool contextWallBounceHit;
		[ThreadStatic] public static bool isReceivingElectricBuffShock;
		[ThreadStatic] static bool contextBackwardMoveShouldTurnCharacter;
		
		/// <summary>
		/// The message passes unchanged to the old state's EndState and the new state's BeginState.
		/// </summary>
		public enum ChangeStateMessageEnum : int
		{
			none,
			sameMove,
			smallBounce,
			continueUponLanding,
			quickRecover,
			jumpAirControlDeactivated
		}
		
		struct RatedAnimation_s
		{
			public AnimatedSpriteData.Animation animation;
			public float rating;
		}

		public virtual void Update() { }

		public virtual void BeginState(Type stateType, ChangeStateMessageEnum message) { }
		public virtual void EndState(Type stateType, ChangeStateMessageEnum message) { }

		public virtual void struggle_input() { }
		public virtual void freeze_update() { }

		public void ChangeState(Type stateType, ChangeStateMessageEnum message = ChangeStateMessageEnum.none)
		{
			// This state ends, then a new state of stateType begins as the character's state.
			EndState(stateType, message);
			// Activator.CreateInstance builds a fresh instance with its field initializers and
			// needs a public parameterless constructor; a type that isn't a CharacterState fails
			// the cast.
			var next = (CharacterState)Activator.CreateInstance(stateType);
			next.Character = Character;
			// Character.state is replaced before BeginState, so the new state is already current
			// when it begins; it receives the old state's type from GetType.
			Character.state = next;
			next.BeginState(GetType(), message);
		}

		public AnimatedSprite Sprite { get; }
		public CharacterData Data { get; }

		public CharacterController Controller { get; }

		#region Common Transitions

		protected void apply_ground_friction_and_more()
		{
		}

		protected void apply_xy_speed()
		{
		}

		protected void apply_gravity_and_more()
		{
		}

		protected void apply_air_friction()
		{
		}

		#endregion // Common Transitions

		public virtual void UpdateHitBox() { }
		
		private void set_speed_z_to_jump_to_next_plane(Fix targetZ)
		{
		}

		protected void do_small_jump(Fix speedZ, Fix speedXY)
		{
		}

		public void do_jump(Fix speed)
		{
		}

		public void do_recover(int delay = 0, bool playFeedbacks = true)
		{
		}

		protected void walk_modify_character_position(FixVec2 suggestedMovement)
		{
			// Only x and y come from the suggestion; z is zero, and collision with the map is left
			// to move_and_collide_map.
			Character.move_and_collide_map(new FixVec3(suggestedMovement.x, suggestedMovement.y, Fix.Zero));
		}

		public void do_stand_die()
		{
		}

		protected void apply_air_control()
		{
		}

		protected void change_state_to_air_move(ChangeStateMessageEnum message = ChangeStateMessageEnum.none)
		{
		}

		public void set_jump_count(int jumpCount = 1)
		{
		}

		/// <summary>
		/// True only for a projectile or thrown-object source that a player is behind. A null
		/// source or any other object type gives false.
		/// </summary>
		private static bool ContextSourceIsPlayerLinked
		{
			get
			{
				if (contextSource != null)
				{
					if (contextSource is ProjectileInstance linked1)
					{
						return linked1.IsPlayerLinked;
					}
				
					if (contextSource is ThrownPickup linked2)
					{
						return linked2.IsPlayerLinked;
					}
				}
			
				return false;
			}
		}

		protected void play_jump_feedback()
		{
			
		}

		Fix VerticalForceMultiplier
		{
			get { return 0; }
		}

		Fix ContextVerticalForceWithMultiplier 
		{
			get { return 0; }
		}

		private void add_fury()
		{
		}

		private bool ContextHitIsFriendlyFire
		{
			get { return false; }
		}

		private bool IsMasoHit
		{
			get { return false; }
		}

		private void spawn_particles_and_play_sounds(bool isGrounHit = true)
		{
		}

		private void BringBackToPlane()
		{
		}

		public void GuardBreak()
		{
		}

		private void addDamagesToCounterBar(CharacterData.Hit hitData)
		{

		}

		private void apply_hit_teleport()
		{
		}

		private void change_to_ground_hit_state(CharacterData.Hit hit, bool playCommonSoundAndFeedback)
		{
		}

		private void apply_horizontal_force(Fix additionalHitSpeed, bool friendlyFire = true)
		{

		}

		private void apply_bounce_freeze_body_hit_touch_ground_hit_wall_bounce_gravity_multiplier()
		{

		}

		private void apply_projectile_invincibility()
		{
		}

		public void receive_hit(PhysicalObjectBase source, CharacterData.Hit hit, Vec3 impactPos)
		{
			// The hit's context, then the stun: a hit character stops what it does until its stun ends.
			contextSource = source;
			contextHitData = hit;
			contextImpactPos = impactPos;
			// A dead character stays in its current state, but the context fields above are set
			// anyway.
			if (!Character.Dead)
			{
				// ChangeState uses message none; because it creates a new StandHit, each hit
				// restarts StandHit's counters at zero.
				ChangeState(typeof(StandHit));
			}
		}

		public CharacterData.Move CurrentMoveData {
			set
			{

			}
		}

		private void pumpUpFriendsWakeUp()
		{
		}

		private void change_state_to_stand_move()
		{
		
		}

		public void start_move(CharacterData.Move move,
			CharacterData.Link link = null, bool linkThrow = false,
			bool probeOnlyMode = false, bool clawCollisionMode = false, Fix liftXDiff = default(Fix), CharacterData.Move counterMove = null, bool assistedAttack = false)
		{
			// The move's animation plays from its first frame, and its hits start over.
			Character.currentMoveId = Array.IndexOf(Character.Data.moveArray, move);
			Character.clear_hit_info();
			Character.sprite.play_animation_ex(move.overrideAnimationName ?? move.Name);
			// The index, hit info and animation are set before ChangeState, so they are in place
			// when StandMove begins.
			ChangeState(typeof(StandMove));
		}

		protected void BeginMove()
		{
			
		}

		protected void UpdateMove()
		{
			// One animation frame per update; the move ends with its animation or at its end frame.
			Character.update_animation();
			var move = Character.Data.moveArray[Character.currentMoveId];
			// An endOfMoveFrame of zero or less leaves only the finished animation to end the
			// move; with endOfMoveFrame 12, the move ends on the update where frame reaches 12,
			// even if the animation has frames left.
			if (Character.sprite.finished || (move.endOfMoveFrame > 0 && Character.sprite.frame >= move.endOfMoveFrame))
			{
				change_state_to_stand_or_jump();
			}
		}

		public void change_state_to_stand_or_jump()
		{
			// Back in control, standing, on the first animation.
			Character.sprite.set_animation(0);
			// StandWalk is entered unconditionally; nothing here checks whether the character is
			// airborne.
			ChangeState(typeof(StandWalk));
		}

		protected void updateMoveHitBox()
		{
	
		}

		protected void endMoveState(Type stateType, ChangeStateMessageEnum message)
		{
		
		}
	}
}
