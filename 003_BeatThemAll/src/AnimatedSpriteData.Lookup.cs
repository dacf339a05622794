using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll {
	public sealed partial class AnimatedSpriteData {
		/// <summary>
		/// Animated sprites have no detail flag: they are always drawn.
		/// </summary>
		public DetailEnum IsDetail => DetailEnum.all;

		/// <summary>The path this data was loaded from.</summary>
		public string assetPath;

		/// <summary>
		/// Index of the animation with this name. An unknown name gives the first animation.
		/// </summary>
		public AnimationEnum get_animation_by_name(string name) {
			if (_animationIdByName == null) {
				_animationIdByName = new Dictionary<string, int>();
				for (int i = 0; i < animationArray.Length; ++i)
					_animationIdByName.TryAdd(animationArray[i].name ?? "", i);
			}
			if (name != null && _animationIdByName.TryGetValue(name, out int id))
				return (AnimationEnum)id;
			Common.diagnostics.log("animation " + name + " not found");
			return (AnimationEnum)0;
		}

		/// <summary>
		/// Index of the animation whose name has this hash, the first animation if none.
		/// </summary>
		public int property_animation_id(Hash hashName) {
			for (int i = 0; i < animationArray.Length; ++i)
				if (Hash.from_string(animationArray[i].name) == hashName)
					return i;
			return 0;
		}

		/// <summary>
		/// The runtime frame at frame (clamped into the animation) and its drawing commands, with the
		/// sprites of spriteReplaceArray swapped in.
		/// </summary>
		public (RuntimeFrame_s, SpriteDrawingCommand_s[]) get_frame_and_drawing_commands(int animationId, Animation animation, Fix frame) {
			var runtimeFrame = animation.runtimeFrameArray[Math.ClampIndex(frame, animation.runtimeFrameArray.Length)];
			var commands = runtimeFrame.drawingCommandArray ?? System.Array.Empty<SpriteDrawingCommand_s>();
			if (spriteReplaceArray == null || spriteReplaceArray.Length == 0)
				return (runtimeFrame, commands);

			if (_spriteReplaceByPath == null) {
				_spriteReplaceByPath = new Dictionary<string, int>();
				for (int i = 0; i < spriteReplaceArray.Length; ++i)
					_spriteReplaceByPath.TryAdd(spriteReplaceArray[i].path ?? "", i);
			}
			var replaced = (SpriteDrawingCommand_s[])commands.Clone();
			for (int i = 0; i < replaced.Length; ++i)
				if (replaced[i].data.path != null && _spriteReplaceByPath.TryGetValue(replaced[i].data.path, out int r))
					replaced[i].data = spriteReplaceArray[r].spriteRef;
			return (runtimeFrame, replaced);
		}
	}
}
