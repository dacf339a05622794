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
		/// The movement the player's stick asks for this frame.
		/// </summary>
		public void update()
		{
			this.Character.wantedMovement.move(game.inputsByPlayerId[this.Character.playerId].StickDirection);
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
		/// One AI frame: the permanent pass over every node, then the tick of the root.
		/// </summary>
		public BtNodeInstance.ResultEnum update()
		{
			var data = this.BtRootData;
			if (data == null)
			{
				return BtNodeInstance.ResultEnum.inactive;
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
