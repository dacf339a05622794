using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// What drives a character: a player's inputs, its AI, or nothing (spectator, training dummy).
	/// </summary>
	public abstract class CharacterController
	{
		/// <summary>
		/// The character this controller drives.
		/// </summary>
		public Character Character;

		/// <summary>
		/// True with the given probability, drawn from the game's random generator so that replays
		/// and online peers draw the same.
		/// </summary>
		public static bool check_probability(Fix probability)
		{
			return game.Random.Range(0, fix.ONE) < probability.value;
		}
	}

	/// <summary>
	/// A character played by a player (Character.playerId).
	/// </summary>
	public sealed class PlayerCharacterController : CharacterController
	{
		/// <summary>
		/// The movement the player's stick asks for this frame. In control and standing, the attack
		/// button starts the character's first attack move, and the pickup button takes the ground
		/// pickup the character stands on.
		/// </summary>
		public void update()
		{
			var inputs = game.inputsByPlayerId[this.Character.playerId];
			this.Character.wantedMovement.move(inputs.StickDirection);
			if (!this.Character.CanBeControlled || this.Character.state is not StandWalk)
			{
				return;
			}

			var move = System.Array.Find(this.Character.Data.moveArray ?? new CharacterData.Move[0], m => m.command == MoveCommandEnum.Attack);
			if (inputs.AttackX && move != null)
			{
				this.Character.state.start_move(move);
			}
			else if (inputs.PickupThrow)
			{
				var box = this.Character.HurtBox;
				var pickup = game.LevelState.pickupList.Find(p => p.Position.x - this.Character.X >= box.min.x && p.Position.x - this.Character.X <= box.max.x
					&& p.Position.y - this.Character.Position.y >= box.min.y && p.Position.y - this.Character.Position.y <= box.max.y);
				if (pickup != null)
				{
					pickup.apply_effects(this.Character);
					game.LevelState.pickupList.Remove(pickup);
				}
			}
		}
	}

	/// <summary>
	/// Watches only: a player slot without a character in play.
	/// </summary>
	public sealed class SpectatorController : CharacterController
	{
	}

	/// <summary>
	/// Training dummy without AI: it only does what the training options make it do.
	/// </summary>
	public sealed class AiManualController : CharacterController
	{
	}

	/// <summary>
	/// A character driven by its behaviour tree (CharacterData.btRootRef, or btRootAfterStunRef).
	/// </summary>
	public sealed class AiCharacterController : CharacterController
	{
		[Tag(1)] public BtRootEnum btRoot;
		[Tag(2)] public BtNodeInstance btRootInstance;
		public AiBrain Brain = new AiBrain();

		public enum BtRootEnum
		{
			normal,
			afterStun,
		}

		/// <summary>
		/// Per-move AI bookkeeping (cooldown of each move).
		/// </summary>
		public struct MoveInfo_s
		{
			[Tag(1)] public int cooldownTimer;
		}

		/// <summary>
		/// Who the AI is after, and where.
		/// </summary>
		public sealed class AiBrain
		{
			public Character Target;
			/// <summary>-1 when the target is on the left, 1 on the right.</summary>
			public Fix directionTowardTarget;
			/// <summary>The 3-4 players aggressivity exceptions of the difficulty apply.</summary>
			public bool Is3pOr4pExceptions;
		}

		public BtNodeData BtRootData => this.btRoot == BtRootEnum.afterStun
			? this.Character.Data.btRootAfterStunRef.Value
			: this.Character.Data.btRootRef.Value;

		/// <summary>
		/// Creates (when missing) and resets the tree, as the character's current one.
		/// </summary>
		public void reset_tree()
		{
			if (this.BtRootData == null)
			{
				return;
			}

			var previous = game.character;
			game.character = this.Character;
			this.BtRootData.reset_root(ref this.btRootInstance);
			game.character = previous;
		}

		/// <summary>
		/// One AI frame: the permanent pass over every node, then the tick of the root. The target is
		/// the nearest living character of another team; the character stands still unless the tree
		/// walks it, and the tree waits while the character is out of control.
		/// </summary>
		public BtNodeInstance.ResultEnum update()
		{
			var data = this.BtRootData;
			this.Character.wantedMovement.move(FixVec2.zero);
			if (data == null || !this.Character.CanBeControlled)
			{
				return BtNodeInstance.ResultEnum.inactive;
			}

			this.Brain.Target = null;
			foreach (var other in game.Characters)
			{
				if (other.teamId != this.Character.teamId && !other.Dead && (this.Brain.Target == null || (other.Position.xy - this.Character.Position.xy).Length < (this.Brain.Target.Position.xy - this.Character.Position.xy).Length))
				{
					this.Brain.Target = other;
				}
			}

			if (this.Brain.Target != null)
			{
				this.Brain.directionTowardTarget = this.Brain.Target.X < this.Character.X ? -Fix.One : Fix.One;
			}

			if (this.btRootInstance == null)
			{
				this.reset_tree();
			}

			data.permanent_update_root(this.btRootInstance);
			return this.btRootInstance.update(data);
		}
	}
}
