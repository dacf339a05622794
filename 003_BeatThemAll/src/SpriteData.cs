
using Common;
using CommonLib;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

#if DEBUG
#endif //DEBUG

namespace BeatThemAll {
	[ProtoRoot(false)]
	[AssetFileDialogFilter("Texture files(*.png) | *.png")]
	public sealed partial class SpriteData {

		[Tag(1, null, true)]
		public IntVec2 size = IntVec2.one;

		[Tag(2, null, true)]
		public Quad_s[] quadArray;

		public enum PixelStyleEnum {
			smooth,
			pixelArt,
			imperfectPixelArt,
		}

		[Tag(4, null, true)]
		public PixelStyleEnum pixelStyle;

		public struct Quad_s {
			[Tag(1, null, true)]
			public AssetRef_s<TextureProxy> texture;

			[Tag(2, null, true)]
			public IntRect_s sourceRect;

			[Tag(3, null, true)]
			public IntRect_s destinationRect;
		}

		static DynamicVertexBuffer vertexBuffer;
		static bool vboInitialized = false;
		static void setup_vbo()
		{
			vertexBuffer = new(
				global_content.graphicsDevice,
				typeof(VertexPositionTexture),
				4,
				BufferUsage.None
			);

			vertexBuffer.SetData<VertexPositionTexture>(
				[new(new(0,0,0), new(0,0)),
				 new(new(1,0,0), new(0,0)),
				 new(new(1,1,0), new(0,0)),
				 new(new(0,1,0), new(0,0))]
			);
		}
		public BoundingBox2d_s InnerBounds => new(IntVec2.zero, size);

		public BoundingBox2d_s WorldSpaceBounds => new(
				new(-1, -1),
				new(1, 1)
			);

		static void internal_draw_quad(BoundingBox2d_s destination_bbox, BoundingBox2d_s source_bbox)
		{
			var device = global_content.graphicsDevice;

			var vertices = new VertexPositionTexture[4] {
				new(new(destination_bbox.min.x, destination_bbox.min.y, 0), new(source_bbox.min.x, source_bbox.min.y)),
				new(new(destination_bbox.max.x, destination_bbox.min.y, 0), new(source_bbox.max.x, source_bbox.min.y)),
				new(new(destination_bbox.max.x, destination_bbox.max.y, 0), new(source_bbox.max.x, source_bbox.max.y)),
				new(new(destination_bbox.min.x, destination_bbox.max.y, 0), new(source_bbox.min.x, source_bbox.max.y)),
			};
			device.DrawUserIndexedPrimitives(
				PrimitiveType.TriangleList,
				vertices, 0, 4,
				new short[] { 0, 1, 2, 2, 3, 0 },
				0, 2
			);
		}

		public void draw_in_world_space(EffectPass pass, EffectParameter parameter, Matrix value, Vec2 position = default, Vec2 scale = default)
		{
			if (scale == default)
				scale = Vec2.one;
			parameter.SetValueTranspose(value);
			pass.Apply();

			var quad = quadArray[0];
			var destination_bbox = new BoundingBox2d_s(
				new Vec2(position.x + quad.destinationRect.min.x * scale.x, position.y - (quad.destinationRect.max.y - size.y) * scale.y),
				new Vec2(position.x + quad.destinationRect.max.x * scale.x, position.y - (quad.destinationRect.min.y - size.y) * scale.y)
			);
			internal_draw_quad(
				destination_bbox,
				new BoundingBox2d_s(
					new Vec2((float)quad.sourceRect.min.x / size.x, (float)quad.sourceRect.min.y / size.y),
					new Vec2((float)quad.sourceRect.max.x / size.x, (float)quad.sourceRect.max.y / size.y)
				)
			);
		}

		public void gui_draw(SpriteBatch device, Vec2 position, Vec2 scale, Color_s color)
		{
			var quad = quadArray[0];
			Vec2 destination = new Vec2(position.x + quad.destinationRect.min.x * scale.x, position.y + (quad.destinationRect.min.y - size.y) * scale.y);
			device.Draw(
					quad.texture.Get()?.Texture ?? blank_texture(device.GraphicsDevice),
					destination,
					new Rectangle(
						new Point(quad.sourceRect.min.x, quad.sourceRect.min.y),
						new Point(quad.sourceRect.max.x - quad.sourceRect.min.x, quad.sourceRect.max.y - quad.sourceRect.min.y)
					),
					color,
					0,
					Vector2.Zero,
					scale,
					SpriteEffects.None,
					0
				);
		}

		// See BreathBar.draw(), or Loader.draw()
		public void gui_draw(SpriteBatch device, Vec2 position, Vec2 scale, Color_s color, Vec2 origin_ratio, float rotation, bool drawProgressive = false, TextureProxy overrideTexture = null)
		{
			Texture2D texture = overrideTexture?.Texture ?? quadArray[0].texture.Get()?.Texture ?? blank_texture(device.GraphicsDevice);
			var source = quadArray[0].sourceRect;
			if (drawProgressive)
			{
				var ratio = global.faerieDustProgress.Value;
				source.min = new IntVec2(
					source.min.x,
					(int)(((float)source.max.y - (float)source.min.y) * (1.0f - ratio) + (float)source.min.y));
			}
			device.Draw(
					texture,
					position,
					new Rectangle(
						new Point(source.min.x, source.min.y),
						new Point(source.max.x - source.min.x, source.max.y - source.min.y)
					),
					color,
					rotation,
					origin_ratio.to_pixels(size),
					scale,
					SpriteEffects.None,
					0
				);
		}

		public void gui_draw_skew(SpriteBatch device, Vec2 position, Vec2 scale, Color_s color, float zeroDirection = 0, float height = 1.0f, float skew = 0.0f)
		{
			var tmpQuad = quadArray[0];
			Rectangle destination;
			SpriteEffects effect;

			// transform assumes the texture grows up
			if (zeroDirection < 0f) {
				destination = new Rectangle(
						position.x.integer,
						position.y.integer,
						(int)(tmpQuad.destinationRect.max.x * scale.x.dbl),
						(int)(tmpQuad.destinationRect.max.y * scale.y.dbl * height)
					);
				effect = SpriteEffects.None;
			} else {
				destination = new Rectangle(
						position.x.integer,
						position.y.integer + tmpQuad.destinationRect.min.y,
						(int)(tmpQuad.destinationRect.max.x * scale.x.dbl),
						(int)(tmpQuad.destinationRect.max.y * scale.y.dbl * height)
					);
				effect = SpriteEffects.FlipVertically;
			}

			var transform = new Matrix(
					 1, skew, 0, 0,
					 0, 1, 0, 0,
					 0, 0, 1, 0,
					 0, 0, 0, 1
				);

			device.Begin(
				samplerState: pixelStyle == PixelStyleEnum.smooth ? SamplerState.LinearClamp : SamplerState.PointClamp,
				rasterizerState: global.rasterizerState,
				transformMatrix : transform
			);
			var tmpRect = tmpQuad.sourceRect;
			device.Draw(
					tmpQuad.texture.Get()?.Texture ?? blank_texture(device.GraphicsDevice),
					destination,
					new Rectangle(
						new Point(tmpRect.min.x, tmpRect.min.y),
						new Point(tmpRect.max.x - tmpRect.min.x, tmpRect.max.y - tmpRect.min.y)
					),
					color,
					zeroDirection,
					new Vec2(0, 0).to_pixels(size),
					effect,
					0
				);
			device.End();
		}

		public void gui_draw_rotatingAlpha(SpriteBatch device, Vec2 position, Vec2 scale, Color_s color, float zeroDirection, bool useLinearClamp)
		{
			Texture2D texture = quadArray[0].texture.Get()?.Texture ?? blank_texture(device.GraphicsDevice);
			var source = quadArray[0].sourceRect;

			Vec2 offset;
			if (Math.Abs(zeroDirection) < 0.01f || Math.Abs(zeroDirection - 3.1415f) < 0.01f)
				offset = new(10, 0);
			else if (zeroDirection < 0)
				offset = new(0, -10);
			else
				offset = new(0, 10);

			device.Draw(
					texture,
					position,
					new Rectangle(
						new Point(source.min.x, source.min.y),
						new Point(source.max.x - source.min.x, source.max.y - source.min.y)
					),
					color,
					0,
					offset.to_pixels(size),
					scale,
					SpriteEffects.None,
					0
				);
		}

		public void gui_draw_slice(SpriteBatch device, Vec2 position, Vec2 scale, Color_s color, float width, float desiredSliceRatio)
		{
			var textureSize = device.GraphicsDevice.Viewport.Bounds;

			var quad = quadArray[0];
			var source = new Rectangle(
						new Point(quad.sourceRect.min.x, quad.sourceRect.min.y),
						new Point(quad.sourceRect.max.x - quad.sourceRect.min.x, quad.sourceRect.max.y - quad.sourceRect.min.y)
					);
			var destination = new Rectangle(
						position.x.integer, position.y.integer,
						(int)(width * textureSize.Width * scale.x),
						(int)(quad.destinationRect.max.y * textureSize.Height * scale.y)
					);

			// for right side slices, we shift the texture to the right
			if (desiredSliceRatio > 0.001f)
			{
				float offsetX = ((float)destination.Width - (float)source.Width * 2.0f) * desiredSliceRatio;
				destination.X += (int)offsetX;
			}

			var transform = new Matrix(
				(desiredSliceRatio < 0.001f) ? 1 : -1, 0, 0, 0, //facing left or right?
				 0, 1, 0, 0,
				 0, 0, 1, 0,
				 (desiredSliceRatio < 0.001f) ? 0 : 2 * destination.X + destination.Width, 0, 0, 1
			);

			device.Begin(
				samplerState: pixelStyle == PixelStyleEnum.smooth ? SamplerState.LinearClamp : SamplerState.PointClamp,
				rasterizerState: global.rasterizerState,
				transformMatrix: transform
			);
			device.Draw(
					quad.texture.Get()?.Texture ?? blank_texture(device.GraphicsDevice),
					destination,
					source,
					color,
                    0,
					new Vec2(0, quad.destinationRect.min.y).to_pixels(size),
					SpriteEffects.None,
					0
				);
			device.End();
		}
	}
}
