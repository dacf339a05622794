using Common;
using CommonLib;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using SpriteBatch = Microsoft.Xna.Framework.Graphics.SpriteBatch;
using GraphicsDevice = Microsoft.Xna.Framework.Graphics.GraphicsDevice;
using EffectParameterCollection = Microsoft.Xna.Framework.Graphics.EffectParameterCollection;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Matrix = Microsoft.Xna.Framework.Matrix;
using IMovable = BeatThemAll.Gameplay.IMovable;
using Entity = BeatThemAll.Entity;

namespace BeatThemAll {
	public partial class AnimatedSprite : ISortedDrawable {
		[Tag(1, null, true)]
		public AssetRef_s<AnimatedSpriteData> dataRef;

		[Tag(3, null, true)]
		public FixVec3 position;

		[Tag(4, null, true)]
		public bool flipX;

		[Tag(5, null, true)]
		public Fix rotation;

		[Tag(6, null, true)]
		public int animationId;

		[System.Obsolete]
		public enum AnimationMode {
			OneShot,
			Loop,
			[System.Obsolete]
			LoopBackAndForth
		}

		[Tag(7, null, true)]
		public AnimationMode Mode;

		[Tag(8, null, true)]
		public bool forward;

		[Tag(9, null, true)]
		public Fix frame;

		[Tag(10, null, true)]
		public Fix frameDurationMultiplier = (Fix)1.0;
		[System.Obsolete("Use frameDurationMultiplier instead.")]
		public float obsoleteFrameDuration;

		[Tag(11, null, true)]
		public bool finished;

		[Tag(12, null, true)]
		public List<FeedbackInstance_s> effectList = new List<FeedbackInstance_s>();

		[Tag(13, null, true)]
		public bool isBlinking;

		[Tag(14, null, true)]
		public bool isVisible = true;

		[Tag(15, null, true)]
		public int glitchTimer;

		[Tag(16, null, true)]
		//When drawing header images in the select menus
		public AssetRef_s<TextureProxy> paletteRefOverride;

		public AnimatedSpriteData Data {
			[MethodImpl(MethodImplOptions.NoInlining)] get {
				var data = dataRef.Get();
				if (data == null)
					return null;
				if (data.baseSprite.path != null)
					return data.baseSprite.Get();
				return data;
			}
		}

		public Vec2 _scale = Vec2.unit;
		public Vec3 FloatPosition {
			[MethodImpl(MethodImplOptions.NoInlining)] set => position = value;
		}

		public float FloatRotation {
			[MethodImpl(MethodImplOptions.NoInlining)] set => rotation = (Fix)value;
		}

		public DetailEnum IsDetail {
			[MethodImpl(MethodImplOptions.NoInlining)] get => Data != null ? Data.IsDetail : DetailEnum.all;
		}

		public Color_s _color = Color_s.White;

		public Fix Direction {
			[MethodImpl(MethodImplOptions.NoInlining)] set => flipX = value < (Fix)0.0;
		}

		public float FloatDirection {
			[MethodImpl(MethodImplOptions.NoInlining)] get => flipX ? -1.0f : 1.0f;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void update_effects() {
			bool destroyParticleEmitters = Mode != AnimationMode.Loop && finished;
			if (!destroyParticleEmitters)
				for (int i = 0; i < effectList.Count; i += 1) {
					var feedback = effectList[i];
					var data = effectList[i].Effect;
					if (data.particle != null) {
						if (!feedback.particleEmitterInstance.isValid)
							destroyParticleEmitters = true;
					} else
						if (feedback.timer > feedback.Duration)
						destroyParticleEmitters = true;
				}
			if (destroyParticleEmitters) {
				//destroying particle emitters the cheap way (faster)
				var count = effectList.Count;
				for (int i = 0; i < count; i += 1) {
					var feedbackInstance = effectList[i];
					if (feedbackInstance.particleEmitterInstance.isValid)
						ParticleEmittersManager.destroy_particle_emitter(feedbackInstance.particleEmitterInstance.id);
				}
				effectList.Clear();
			} else
				for (int i = 0; i < effectList.Count;) {
					var feedback = effectList[i];
					var data = effectList[i].Effect;
					bool isOutOfParticles = false;
					if (data.particle != null)
						if (!feedback.particleEmitterInstance.isValid || feedback.timer > feedback.Duration)
							isOutOfParticles = true;
					if (isOutOfParticles) {
						effectList.RemoveAt(i);
						if (feedback.particleEmitterInstance.isValid)
							ParticleEmittersManager.destroy_particle_emitter(feedback.particleEmitterInstance.id);
						continue;
					}

					uint emitter_id = feedback.particleEmitterInstance.id;
					bool updatePeDispatcher = false;
					bool emitterBornOutsideWorld = false;
					updatePeDispatcher = true;
					if (data.effect_position) {
						var thisPos = position;
						thisPos += FixVec3.up * data.optional_height;
						if (!BeatThemAll.Gameplay.GameplayPlane.Instance.cellTypeFromWorldPos(thisPos, false).is_regular)
							emitterBornOutsideWorld = true;
						else
							ParticleEmittersManager.set_position(emitter_id, thisPos);
					}

					if (updatePeDispatcher && data.effect_centered_orientation)
						ParticleEmittersManager.set_direction(emitter_id, Vec2.right * FloatDirection);

					if (!emitterBornOutsideWorld) {
						bool can_be_visible = feedback.isSource;
						if (data.effect_attached) {
							ParticleEmittersManager.set_light_behind_ref(emitter_id, dataRef.path);
							can_be_visible &= ParticleEmittersManager.can_be_visible(emitter_id);
						}

						ParticleEmittersManager.set_active(emitter_id, can_be_visible);
					}

					effectList[i] = feedback;
					++i;
				}

		}

		//  INNER PURPOSE :internal used to create and fill an instance of feedback
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_feedback(ref AssetRef_s<FeedbackData> feedbackRef, bool isFreezed = true)
		{
			FeedbackInstance_s feedback = new();
			feedback.dataRef = feedbackRef;
			feedback.timer = 0.0f;
			feedback.isSource = isFreezed;
			if (feedback.Effect?.particle != null)
				feedback.particleEmitterInstance = ParticleEmittersManager.create_particle_emitter(feedback.Effect.particle);
			effectList.Add(feedback);
		}
		/// PURPOSE :remove specific feedback from an entity
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove_feedback(ref AssetRef_s<FeedbackData> feedbackRef)
		{
			int i = -1;
			bool found = false;
			while (!found && ++i < effectList.Count)
				found = effectList[i].dataRef.path == feedbackRef.path;
			if (found) {
				if (effectList[i].particleEmitterInstance.isValid)
					ParticleEmittersManager.destroy_particle_emitter(effectList[i].particleEmitterInstance.id);
				effectList.RemoveAt(i);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove_all_feedbacks()
		{
			while (effectList.Count > 0) {
				var feedbackRef = effectList[0].dataRef;
				remove_feedback(ref feedbackRef);
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_feedback_unique(ref AssetRef_s<FeedbackData> feedbackRef, bool isFreezed = true)
		{
			foreach (var feedback in effectList)
				if (feedback.dataRef.path == feedbackRef.path)
					return;
			add_feedback(ref feedbackRef, isFreezed);
		}

		public AnimatedSpriteData.Animation Animation {
			[MethodImpl(MethodImplOptions.NoInlining)] set => animationId = Data.animationArray.IndexBy(value);
		}

		public AnimationEnum AnimationEnum {
			[MethodImpl(MethodImplOptions.NoInlining)] set => animationId = (int)value;
		}

		public string AnimationName {
			[MethodImpl(MethodImplOptions.NoInlining)] set => animationId = Data.property_animation_id(Entity.get_hash_name(value));
		}

		public int DisplayedFrame {
			[MethodImpl(MethodImplOptions.NoInlining)] get => (int)frame;
		}

		public int FrameCount {
			[MethodImpl(MethodImplOptions.NoInlining)] get => Data.animationArray[animationId].Length;
		}

		public Fix Ratio {
			[MethodImpl(MethodImplOptions.NoInlining)] get {
				if (FrameCount <= 0)
					return (Fix)1.0;
				if (forward)
					return frame / (Fix)(FrameCount);
				return ((Fix)1.0) - (frame / (Fix)(FrameCount));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AnimatedSprite() {
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AnimatedSprite(string name) {
			this.dataRef.path = "animated_sprites/" + name + ".spr";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void draw_ex(Vector3 position, RenderStyleEnum renderStyle, Vec2 displayOffset, bool mirrorX, Vec2 scale, Color_s color = default, float alpha = 1.0f) {
			Fix alpha_f = (Fix)alpha;
			Fix weight = Fix.One - alpha_f;
			Color_s c;
			if ( color.r > 1f ) {
				c = new(
					(byte)((weight * (Fix)255.0) + ((Fix)color.r * alpha_f)),
					(byte)((weight * (Fix)255.0) + ((Fix)color.g * alpha_f)),
					(byte)((weight * (Fix)255.0) + ((Fix)color.b * alpha_f)),
					(byte)color.a
				);
			} else {
				c = new(
					(byte)((weight * (Fix)255.0) + ((Fix)color.r * (Fix)255.0 * alpha_f)),
					(byte)((weight * (Fix)255.0) + ((Fix)color.g * (Fix)255.0 * alpha_f)),
					(byte)((weight * (Fix)255.0) + ((Fix)color.b * (Fix)255.0 * alpha_f)),
					(byte)(color.a * 255.0f)
				);
			}
			draw_inner(position, renderStyle, displayOffset, mirrorX, scale, null, c, alpha);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void draw_inner(Vec3 position, RenderStyleEnum renderStyle, Vec2 displayOffset, bool mirrorX, Vec2 scale, FeedbackInstance_s? effects, Color_s color, float alpha)
		{
			(var frame, var drawingCommands) = Data.get_frame_and_drawing_commands(animationId, Data.animationArray[animationId], this.frame);

			var worldPosition = new Vector3(0.0f, 0.0f, 0.0f);
			worldPosition.Z = position.z;
			worldPosition.Y = position.y;
			worldPosition.X = position.x;
			Fix dispX = mirrorX ? -frame.displacement.x : frame.displacement.x;
			Vec2 displacement = new Vec2(dispX + displayOffset.x, frame.displacement.y + displayOffset.y);
			Fix heightOffset = (rotation > Fix.Zero || scale != Vec2.one) ? Fix.Zero : position.z;
			var count = drawingCommands.Length;
			for (int i = 0; i < count; ++i) {
				var cmd = drawingCommands[i];
				if (!cmd.ShouldBeDrawn)
					continue;

				var sprite = cmd.data.Get();
				if (sprite == null) { // Is checked in ShouldBeDrawn, but the compiler doesn't get it
					diagnostics.log("could not get sprite");
					continue;
				}

				Vec2 positionFromCenter = (cmd.position + displacement) * scale;
				FixBoundingBox2d_s destination = sprite.InnerBounds.ToFix() * scale;
				Vec2 centerFromLeft = new Vec2(destination.max.x - destination.min.x, destination.max.y - destination.min.y) / (Fix)2;
				centerFromLeft.y = -centerFromLeft.y - (float)heightOffset;

				bool edited_tmp_quad = rotation > Fix.Zero || scale != Vec2.one;

				//Rotation around center
				if (edited_tmp_quad) {
					destination.min = new Vec2(FixTrig.dot(new Vec2(destination.min.x, destination.min.y), new Vec2(FixTrig.cos(rotation), -FixTrig.sin(rotation))),
												FixTrig.dot(new Vec2(destination.min.x, destination.min.y), new Vec2(FixTrig.sin(rotation), FixTrig.cos(rotation))));
					destination.max = new Vec2(FixTrig.dot(new Vec2(destination.max.x, destination.max.y), new Vec2(FixTrig.cos(rotation), -FixTrig.sin(rotation))),
												FixTrig.dot(new Vec2(destination.max.x, destination.max.y), new Vec2(FixTrig.sin(rotation), FixTrig.cos(rotation))));
					FixVec2 centerOnQuadWithOrientation = new FixVec2(centerFromLeft.x, centerFromLeft.y);
					centerOnQuadWithOrientation = new FixVec2(FixTrig.dot(centerOnQuadWithOrientation, new FixVec2(FixTrig.cos(rotation), -FixTrig.sin(rotation))),
																FixTrig.dot(centerOnQuadWithOrientation, new Vec2(FixTrig.sin(rotation), FixTrig.cos(rotation))));
					destination -= new FixBoundingBox2d_s(centerOnQuadWithOrientation, centerOnQuadWithOrientation);
				} else {
					destination -= new FixBoundingBox2d_s(centerFromLeft, centerFromLeft);
				}

				if (flipX == mirrorX) {
					destination += positionFromCenter;
				} else {
					destination = new FixBoundingBox2d_s(-destination.max.x, destination.min.y, -destination.min.x, destination.max.y) + positionFromCenter;
				}

				Vec2 pixel_size = new((float)global.device.referenceWidth, (float)global.device.referenceHeight);
				Vec2 finalPos = worldPosition.to_vec2() - Gameplay.GameDrawer.ViewTopLeft + new Vec2(destination.min.x, -destination.min.y);
				if (color == Color_s.White)
					sprite.gui_draw(
						global_content.spriteBatch,
						global.device.to_pixels(finalPos / pixel_size, position.x),
						scale * global.device.pixel_scale_factor(),
						color);
				else {
					Vec2 centeringTranslation = new(-  sprite.size.x, sprite.size.y);
					sprite.gui_draw(
						global_content.spriteBatch,
						global.device.to_pixels((finalPos+centeringTranslation) / pixel_size, position.x) - centeringTranslation,
						scale * global.device.pixel_scale_factor(),
						color);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void draw_ex(Vec3 position, Vec2 displayOffset, Color_s color, float alpha = 1.0f) {
			draw_ex(position.to_vec3(), RenderStyleEnum.OPAQUE, displayOffset, false, _scale.to_selectable_float(), color, alpha);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void draw_ex(SpriteBatch SpriteBatch, Vec2 position, Vec2 displayOffset, Color_s color, float alpha = 1.0f) {
			Fix alpha_f = (Fix)alpha;
			Fix weight = Fix.One - alpha_f;
			Color_s c = new(
				(byte)((weight * 255.0) + (color.r * alpha_f)),
				(byte)((weight * 255.0) + (color.g * alpha_f)),
				(byte)((weight * 255.0) + (color.b * alpha_f)),
				(byte)color.a
			);
			draw_inner(position.to_vec3(), RenderStyleEnum.OPAQUE, displayOffset, false, _scale, null, c, alpha);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void execute_current_frame_function() {
			AnimatedSpriteData.Animation currAnim = Data.animationArray[animationId];
			//Play frame function if any
			int currentFrameId = Math.ClampIndex(frame, currAnim.runtimeFrameArray.Length);
			AnimatedSpriteData.RuntimeFrame_s currentFrame = currAnim.runtimeFrameArray[currentFrameId];
			if (currentFrame.function != null) {
				if (self is BeatThemAll.Gameplay.ISpawnable s)
					s.execute_function(currentFrame.function, dataRef);
				else {
					var func = currentFrame.function;
#if DEBUG
					diagnostics.log($"Function {func}. kind: {func.kind}");
#endif
					// The owner (or none) is the body of the function's context, this sprite its sprite.
					BeatThemAll.Gameplay.function_data_extensions.try_execute(func, self as BeatThemAll.Gameplay.PhysicalObjectBase, this);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InitializeStandardOneShot(AnimationEnum animId) {
			var frameToHurtBoxes = new Fix[] {
				new(-50.5f), new(-39.5f), new((float)-1), new((float)-10), new((float)-1), new(32.5f)
			};
			var frameToHurtBoxPositions = new Vec2[] {
				new(18f, 0.2f), new(18f, 7.0f), new(21.0f, 5.0f),
				new(18.0f, 5.0f), new(9.0f, 7.0f), new(21.0f, 12.0f)
			};


			var data = Data;
			var animation = data.animationArray[(int)animId];
			var numFrames = animation.runtimeFrameArray.Length;

			if (animation.boxArray.Length < 2*numFrames) {
				Common.diagnostics.log($"InitializeStandardOneShot failed because {animId} has incorrect number of boxes. Number of frames is {numFrames} but boxes are {animation.boxArray.Length}");
				return;
			}
			for (int i = 0; i < numFrames; ++i) {
				ref var hurtBox = ref animation.boxArray[2*i];
				if (hurtBox.type != CollisionBoxEnum.hurt) {
					Common.diagnostics.log("InitializeStandardOneShot failed because box is not hurt");
					continue;
				}

				hurtBox.time = i;
				hurtBox.duration = 0;

				//Inverted box are the same as hurt box except X coordinates are inverted
				ref var invertedHurtBox = ref animation.boxArray[2*i+1];
				invertedHurtBox.type = CollisionBoxEnum.invertedHurt;
				invertedHurtBox.time = i;
				invertedHurtBox.duration = 0;

				//Find boxes coordinates by comparing animation frame on reference's hand drawn sprites.
				for (int d = 0; d < frameToHurtBoxes.Length; ++d) {
					if ((float)i >= (float)frameToHurtBoxes[d]) {
						var newPosition = frameToHurtBoxPositions[d] * (Fix)4;
						// fix x coordinate
						hurtBox.box = new(
							-6 + newPosition.x.integer, 34 + newPosition.y.integer,
							6  + newPosition.x.integer, 46 + newPosition.y.integer
						);

						invertedHurtBox.box = hurtBox.box;
						// middle of hurtbox for each frame. sprite doesn't go any futher behind
						var dx = -invertedHurtBox.box.min.x + -invertedHurtBox.box.max.x;
						invertedHurtBox.box.min.x = invertedHurtBox.box.min.x + dx;
						invertedHurtBox.box.max.x = invertedHurtBox.box.max.x + dx;

						break;
					}
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Obsolete]
		public void PlayAnimation(AnimationEnum animationEnum, AnimationMode mode = AnimationMode.OneShot, float frameDurationMultiplier = 1.0f, bool forward = true)
		{
			AnimatedSpriteData.Animation foundAnimation = Data.animationArray[(int)animationEnum];
			this.frameDurationMultiplier = (Fix)frameDurationMultiplier;
			this.forward = forward;
			Mode = mode;
			if (forward)
				frame = Fix.Zero;
			else
				frame = (Fix)(foundAnimation.runtimeFrameArray.Length - 1);
			animationId = (int)animationEnum;
			finished = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining), System.Obsolete("AnimationMode is Obsolete, make a play_animation_scaled_ex")]
		public void play_animation_scaled(Fix speedMultiplier, string properName = null, int enumId = -1, AnimationMode mode = AnimationMode.OneShot, bool forward = true, bool resetIfSame = true, Fix startFrame = default)
		{
			play_animation_ex(properName, enumId, mode == AnimationMode.Loop, forward, resetIfSame, startFrame);
			this.frameDurationMultiplier = speedMultiplier;
		}

		[MethodImpl(MethodImplOptions.NoInlining), System.Obsolete("AnimationMode is Obsolete, use play_animation_ex")]
		public void play_animation(string properName = null, int enumId = -1, AnimationMode mode = AnimationMode.OneShot, bool forward = true, bool resetIfSame = true, Fix startFrame = default)
		{
			play_animation_ex(properName, enumId, mode == AnimationMode.Loop, forward, resetIfSame, startFrame);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void play_animation_ex(string properName = null, int enumId = -1, bool loop = false, bool forward = true, bool resetIfSame = true, Fix startFrame = default)
		{
			AnimationEnum ev;
			Entity entity = self as Entity;
			CommonLib.Hash animationHashName;
			if (enumId >= 0)
				ev = (AnimationEnum)enumId;
			else if (entity != null) {
				animationHashName = properName != null ? Entity.get_hash_name(properName) : Entity.get_current_hash_id();
				if (loop)
					ev = entity.animation_indices_loop.get_info_by_hash_name(animationHashName) == null
						? entity.data.animationIndices.get_info_by_path(self, animationHashName).animationEnum
						: entity.animation_indices_loop.get_info_by_hash_name(animationHashName).animationEnum;
				else
					ev = entity.animation_indices.get_info_by_hash_name(animationHashName) == null
						? entity.data.animationIndices.get_info_by_path(self, animationHashName).animationEnum
						: entity.animation_indices.get_info_by_hash_name(animationHashName).animationEnum;
			} else
				ev = Data.get_animation_by_name(properName);
			AnimatedSpriteData.Animation foundAnimation = Data.animationArray[(int)ev];
				frameDurationMultiplier = Fix.One;

			if (!resetIfSame && foundAnimation == Data.animationArray[animationId])
				return;

			this.forward = forward;
			Mode = loop ? AnimationMode.Loop : AnimationMode.OneShot;
			if (forward)
				frame = startFrame;
			else
				frame = Math.Min((Fix)(Data.animationArray[(int)ev].Length - 1), startFrame);
			animationId = (int)ev;
			finished = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void play_animation_if_exists(string properName, bool loop = false, bool forward = true, bool resetIfSame = true, Fix startFrame = default)
		{
			var data = Data;
			AnimationEnum ev;
			var hashName = Entity.get_hash_name(properName);
			if (self is Entity entity && (loop ? entity.animation_indices_loop : entity.animation_indices).get_info_by_hash_name(hashName) != null)
				ev = (loop ? entity.animation_indices_loop : entity.animation_indices).get_info_by_hash_name(hashName).animationEnum;
			else
				ev = data.get_animation_by_name(properName);
			AnimatedSpriteData.Animation foundAnimation = (Data).animationArray[(int)ev];

			if (!resetIfSame && foundAnimation == (Data).animationArray[animationId])
				return;

			this.forward = forward;
			Mode = loop ? AnimationMode.Loop : AnimationMode.OneShot;
			if (forward)
				frame = startFrame;
			else
				frame = Math.Min((Fix)(foundAnimation.runtimeFrameArray.Length - 1), startFrame);
			animationId = (int)ev;
			finished = false;
		}

		public float DrawOrder {
			[MethodImpl(MethodImplOptions.NoInlining)] get => (float)position.y; // Lower is in front: further up the ground is behind.
		}

		public float GameplayPlaneDrawOrder {
			[MethodImpl(MethodImplOptions.NoInlining)] get => (float)(position.z.dbl() + 3.0f + 0.5f + 1.0f); // Same as untracked_draw_delayed for now, might change.
		}

		public float Slope {
			[MethodImpl(MethodImplOptions.NoInlining)] get => 0;
		}

		public BoundingBox2d_s LocalBounds {
			[MethodImpl(MethodImplOptions.NoInlining)] get => new((float)((position.x)), (float)((position.y)));
		}

		public BoundingBox2d_s Bounds {
			[MethodImpl(MethodImplOptions.NoInlining)] get => LocalBounds;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void draw(RenderStyleEnum renderStyle, bool alwaysVisible = false) {
			if (!isVisible)
				return;

			if (Data == null) {
				return;
			}
			if (Data.animationArray.IndexBy(Data.animationArray[animationId]) == 0 && (
				Data.animationArray[animationId].name != "neutral" && Data.animationArray[animationId].name != "birth")) {
				return;
			}

			execute_current_frame_function();

			Fix heightOffset = (rotation > Fix.Zero || _scale != Vec2.one) ? Fix.Zero : position.z;

			var mirrorX = flipX;
			// one draw per sprite
			var scalePlayerDrawing = new Vec2(FloatDirection, 1.0f);

			draw_inner(
					new Vec3(position.x, position.y, heightOffset),
					RenderStyleEnum.WONT_EXPLODE,
					mirrorX ? new Vec2(0.0f, 0.0f) : Vec2.zero,
					mirrorX,
					Fix.CrossFade(scalePlayerDrawing, scalePlayerDrawing.mirrored(), (Fix)Math.ToFloat(rotation) / (Fix)Global.PI2),
					null,
					_color,
					_color.a / 255.0f
				);
		}

	}
}
