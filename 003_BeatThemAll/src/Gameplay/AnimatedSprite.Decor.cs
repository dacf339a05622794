using CommonLib;

namespace BeatThemAll
{
	/// <summary>
	/// The sprite of a decor animation: built from the decor's sprite data, looping or not, started
	/// at frame 0 when synchronised or at a random frame otherwise.
	/// </summary>
	public partial class AnimatedSprite
	{
		/// <summary>Data of a decor sprite, which has no asset reference of its own.</summary>
		AnimatedSpriteData decorData;

		/// <summary>A culled sprite is outside the camera and skipped.</summary>
		public bool Culled;

		public AnimatedSprite(AnimatedSpriteData data, string animationName, bool loop, bool synchronize)
		{
			decorData = data;
			play(animationName, loop, synchronize, -1);
		}

		AnimatedSpriteData PlayedData => decorData ?? Data;

		public string animation_name()
		{
			var data = PlayedData;
			return data != null && animationId >= 0 && animationId < data.animationArray.Length ? data.animationArray[animationId].name : null;
		}

		/// <summary>
		/// Plays the named animation from startFrame, or from 0 when synchronised, or from a random
		/// frame (startFrame -1).
		/// </summary>
		public void play(string animationName, bool loop, bool synchronize, int startFrame)
		{
			var data = PlayedData;
			Mode = loop ? AnimationMode.Loop : AnimationMode.OneShot;
			finished = false;
			animationId = 0;
			if (data == null)
				return;
			for (var i = 0; i < data.animationArray.Length; ++i)
				if (data.animationArray[i].name == animationName)
					animationId = i;
			var length = data.animationArray.Length > 0 ? data.animationArray[animationId].Length : 0;
			frame = startFrame >= 0 || synchronize || length <= 0 ? System.Math.Max(startFrame, 0) : System.Random.Shared.Next(length);
		}
	}
}
