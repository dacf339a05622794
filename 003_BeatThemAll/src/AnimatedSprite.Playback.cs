using CommonLib;

namespace BeatThemAll {
	public partial class AnimatedSprite {
		/// <summary>
		/// Animation frames per second: at a speed of 1, one frame per update at 30 updates per second.
		/// </summary>
		public const float FramesPerSecond = 30.0f;

		/// <summary>
		/// The object owning this sprite; frame functions are sent to it.
		/// </summary>
		public object self;

		/// <summary>
		/// Pass this sprite draws in; 0 (normal) draws in every pass.
		/// </summary>
		public RenderStyleEnum renderStyle;

		public bool emissive;

		/// <summary>
		/// Render layer the sprite is scheduled on.
		/// </summary>
		public int schedulerId;

		public AssetRef_fh<AnimatedSpriteData> dimension {
			get => new AssetRef_fh<AnimatedSpriteData>(ref dataRef);
			set => dataRef = value.assetRef;
		}

		/// <summary>
		/// The position as the physical objects (and subclasses) name it.
		/// </summary>
		public ref FixVec3 Position => ref position;

		/// <summary>
		/// Height above the ground.
		/// </summary>
		public float z {
			get => (float)position.z;
			set => position.z = (Fix)value;
		}

		Vec3 transformPosition;
		bool transformMirrorX;

		/// <summary>
		/// Back to the first frame of a one-shot forward animation, visible, without effects.
		/// </summary>
		public void reset() {
			frame = Fix.Zero;
			forward = true;
			Mode = AnimationMode.OneShot;
			frameDurationMultiplier = Fix.One;
			finished = false;
			isVisible = true;
			isBlinking = false;
			rotation = Fix.Zero;
			flipX = false;
			remove_all_feedbacks();
		}

		/// <summary>
		/// Plays animation a from its start; a negative a picks one of the animations at random.
		/// </summary>
		public void set_animation(int a = -1) {
			var data = Data;
			if (data == null || data.animationArray.Length == 0)
				return;
			animationId = a >= 0 ? a : System.Random.Shared.Next(data.animationArray.Length);
			frame = forward ? Fix.Zero : (Fix)(data.animationArray[animationId].Length - 1);
			finished = false;
		}

		/// <summary>
		/// Advances the animation by simSpeed frames (divided by frameDurationMultiplier) and the
		/// feedback timers by the same time, then updates the feedback effects. A looping animation
		/// wraps around; a one-shot one stops on its last frame and is finished.
		/// </summary>
		public void update_animation(float simSpeed) {
			for (int i = 0; i < effectList.Count; ++i) {
				var feedback = effectList[i];
				feedback.timer += simSpeed / FramesPerSecond;
				effectList[i] = feedback;
			}

			var data = Data;
			if (data != null && !finished && animationId >= 0 && animationId < data.animationArray.Length) {
				int length = data.animationArray[animationId].Length;
				if (length <= 0)
					finished = true;
				else {
					Fix step = (Fix)simSpeed / frameDurationMultiplier;
					frame = forward ? frame + step : frame - step;
					if (frame >= (Fix)length) {
						if (Mode == AnimationMode.Loop)
							while (frame >= (Fix)length)
								frame = frame - (Fix)length;
						else {
							frame = (Fix)(length - 1);
							finished = true;
						}
					} else if (frame < Fix.Zero) {
						if (Mode == AnimationMode.Loop)
							while (frame < Fix.Zero)
								frame = frame + (Fix)length;
						else {
							frame = Fix.Zero;
							finished = true;
						}
					}
				}
			}

			if (effectList.Count > 0)
				update_effects();
		}

		/// <summary>
		/// Advances by dt seconds.
		/// </summary>
		public void update(float dt) {
			update_animation(dt * FramesPerSecond);
		}

		/// <summary>
		/// Takes the sprite's position and facing as the transformation internal_draw uses.
		/// </summary>
		public void set_transformation() {
			transformPosition = new Vec3((float)position.x, (float)position.y, (float)position.z);
			transformMirrorX = flipX;
		}

		/// <summary>
		/// Draws the current frame of data at the transformation set by set_transformation.
		/// </summary>
		public void internal_draw(Vec2 scale, Color_s color, AnimatedSpriteData data, bool emissive) {
			if (!isVisible || data == null)
				return;
			draw_inner(transformPosition, renderStyle, Vec2.zero, transformMirrorX, scale, null, color, color.a / 255.0f);
		}
	}
}
