using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll
{
	/// <summary>
	/// An owner with its own animation tables: animation names (hashed) map to animation ids,
	/// a table for one-shot and one for looping animations.
	/// </summary>
	public class Entity
	{
		public sealed class AnimationInfo
		{
			public AnimationEnum animationEnum;
		}

		public sealed class AnimationIndices
		{
			public Dictionary<Hash, AnimationInfo> infoByHashName = new Dictionary<Hash, AnimationInfo>();

			public AnimationInfo get_info_by_hash_name(Hash hashName)
			{
				return infoByHashName.GetValueOrDefault(hashName);
			}

			/// <summary>
			/// Falls back to the first animation when the name is unknown.
			/// </summary>
			public AnimationInfo get_info_by_path(object owner, Hash hashName)
			{
				return get_info_by_hash_name(hashName) ?? new AnimationInfo();
			}
		}

		public sealed class EntityData
		{
			public AnimationIndices animationIndices = new AnimationIndices();
		}

		public AnimationIndices animation_indices = new AnimationIndices();
		public AnimationIndices animation_indices_loop = new AnimationIndices();
		public EntityData data = new EntityData();

		static Hash currentHashId;

		public static Hash get_hash_name(string name)
		{
			currentHashId = Hash.from_string(name);
			return currentHashId;
		}

		/// <summary>
		/// The hash of the name last given to get_hash_name.
		/// </summary>
		public static Hash get_current_hash_id()
		{
			return currentHashId;
		}
	}
}
