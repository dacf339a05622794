using System;
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// The sprite as gameplay objects handle it: position and facing, scale and alpha overrides,
	/// the level-space view of its position and boxes, and the frame-based playback the robot uses.
	/// </summary>
	public static class AnimatedSpriteGameplayExtensions
	{
		/// <summary>Per-sprite state that only gameplay uses.</summary>
		sealed class GameplayState
		{
			public FixVec2 scale = FixVec2.One;
			public RobotFrame[] frameArray = { new RobotFrame() };
			public Action<int> frameCallback;
		}

		/// <summary>A frame's size and origin, as the robot joints rewrite them.</summary>
		public sealed class RobotFrame
		{
			public FixVec2 size;
			public FixVec2 origin;
			public float sizeX => size.x.FloatValue;
		}

		static readonly ConditionalWeakTable<AnimatedSprite, GameplayState> _states = new ConditionalWeakTable<AnimatedSprite, GameplayState>();

		static GameplayState State(AnimatedSprite s) => _states.GetValue(s, _ => new GameplayState());

		static readonly ConditionalWeakTable<AnimatedSpriteData, AnimatedSprite> _players = new ConditionalWeakTable<AnimatedSpriteData, AnimatedSprite>();

		/// <summary>The sprite that plays this data, on its first animation.</summary>
		static AnimatedSprite Player(AnimatedSpriteData data) => _players.GetValue(data, d => new AnimatedSprite { dataRef = new AssetRef_s<AnimatedSpriteData>(d.assetPath) });

		extension(AnimatedSprite s)
		{
			public ref FixVec3 Position => ref s.position;

			/// <summary>-1 facing left, 1 facing right.</summary>
			public Fix direction
			{
				get => s.flipX ? -1 : 1;
				set => s.Direction = value;
			}

			public FacingDirectionEnum FacingDirectionEnum
			{
				get => s.flipX ? FacingDirectionEnum.Left : FacingDirectionEnum.Right;
				set => s.flipX = value == FacingDirectionEnum.Left;
			}

			public int FacingDirection => s.flipX ? -1 : 1;

			/// <summary>The animation played.</summary>
			public int dataId
			{
				get => s.animationId;
				set => s.animationId = value;
			}

			public FixVec3 explicit_scale
			{
				get => new FixVec3(s._scale.x, s._scale.y, 1);
				set => s._scale = new Vec2(value.x, value.y);
			}

			public byte explicit_alpha
			{
				get => (byte)(s._color.a * 255f);
				set => s._color.a = value / 255f;
			}

			public bool IsAnimEnd => s.finished;

			/// <summary>Frames left before the animation ends (0 without data).</summary>
			public Fix animTimerSpeed
			{
				get
				{
					var data = s.Data;
					if (data == null || s.animationId < 0 || s.animationId >= data.animationArray.Length)
					{
						return 0;
					}
					return (Fix)data.animationArray[s.animationId].Length - s.frame;
				}
			}

			/// <summary>Places the sprite, faces it and advances its animation by dt seconds.</summary>
			public void update(Fix dt, FixVec3 position, Fix direction)
			{
				s.position = position;
				s.Direction = direction;
				s.update(dt.FloatValue);
			}

			/// <summary>Back to the start of the first animation.</summary>
			public void first_anim_uid() => s.set_animation(0);

			public void Draw(float alpha)
			{
				var color = s._color;
				s._color.a = color.a * alpha;
				s.draw(RenderStyleEnum.normal);
				s._color = color;
			}

			public DetailEnum draw_detail => s.IsDetail;

			public FixVec2 LevelSpacePosition
			{
				get => s.position.xy;
				set => s.position.xy = value;
			}

			public Vec2 FloatLevelSpacePosition => s.position.xy.ToVec2();

			public Fix LevelSpacePositionX => s.position.x;

			public Fix LevelSpacePositionY => s.position.y;

			/// <summary>The gameplay plane is the sprite's own position, with no offset.</summary>
			public FixVec3 GameplayPlanePosition => s.position;

			public FixVec2 GameplayPlaneOffset => FixVec2.Zero;

			/// <summary>Size of the sprite's main hurt box.</summary>
			public FixVec2 FixHitBox => s.Data != null ? s.Data.MainHurtBox.Size : FixVec2.Zero;

			public Vec2 FloatHitBox => s.FixHitBox.ToVec2();

			public FixVec2 Scale => State(s).scale;

			public ref FixVec2 scale => ref State(s).scale;

			/// <summary>Collision ellipse radii: the data's x radius, half of it in depth.</summary>
			public FixVec2 CollisionRadius => s.Data != null ? new FixVec2(s.Data.ellipseRadiusX, s.Data.ellipseRadiusX / 2) : FixVec2.Zero;

			public AssetRef_s<AnimatedSpriteData> spriteRef => s.dataRef;

			/// <summary>A sprite is always clipped by its own boxes.</summary>
			public AnimatedSprite clipping_sprite_ptr
			{
				get => s;
				set { }
			}

			/// <summary>A dropped sprite is no longer shown.</summary>
			public bool alive
			{
				get => s.isVisible;
				set => s.isVisible = value;
			}

			public bool end_of_sequence => s.finished;

			public void update_animation(bool startFromZero) => s.update_animation(1f);

			public void update_animation(Fix frames, bool startFromZero) => s.update_animation(frames.FloatValue);

			public void assign(AssetRef_s<AnimatedSpriteData> dataRef)
			{
				s.dataRef = dataRef;
				s.reset();
			}

			/// <summary>Tints the sprite with its team's colour.</summary>
			public void set_teamId(int teamId) => s._color = Constants.teamColorArray[teamId % Constants.teamColorArray.Length];

			public void play(int animationId) => s.set_animation(animationId);

			/// <summary>Starts the current animation at the given frame.</summary>
			public void play(float frame)
			{
				s.set_animation(0);
				s.frame = frame;
			}

			/// <summary>Advances one frame.</summary>
			public void play() => s.update_animation(1f);

			public void draw(RenderStyleEnum style, bool noTinting, Vec2 position, bool mirror, int order)
			{
				s.position.xy = position;
				s.flipX = mirror;
				s.draw(style, noTinting);
			}

			public void draw_intern(RenderStyleEnum style, Vec3 position, Vec2 orientation)
			{
				s.position = position;
				s.draw(style);
			}

			//----------------------------------------------------- frame playback (robot)
			public static AnimatedSprite create(FixVec3 position, Fix rotation, AssetRef_s<AnimatedSpriteData> dataRef)
			{
				var sprite = new AnimatedSprite { dataRef = dataRef, position = position, rotation = rotation };
				sprite.set_animation(0);
				return sprite;
			}

			public static AnimatedSprite create(FixVec3 position, FacingDirectionEnum facing, AssetRef_s<AnimatedSpriteData> dataRef)
			{
				var sprite = new AnimatedSprite { dataRef = dataRef, position = position, flipX = facing == FacingDirectionEnum.Left };
				sprite.set_animation(0);
				return sprite;
			}

			public int FrameCurrent
			{
				get => (int)s.frame;
				set => s.frame = value;
			}

			public RobotFrame[] frameArray => State(s).frameArray;

			public FixVec2? origin => State(s).frameArray[0].origin;

			/// <summary>
			/// Plays animation id of dataRef; callback, when given, runs each time the frame advances.
			/// </summary>
			public void play_animation(int id, AssetRef_s<AnimatedSpriteData> dataRef, Action<int> callback)
			{
				s.dataRef = dataRef;
				s.set_animation(id);
				State(s).frameCallback = callback;
			}

			/// <summary>
			/// Places the sprite and, unless frozen, advances it by drawSpeed frames.
			/// </summary>
			public void Update(FixVec3 position, Fix rotation, Fix drawSpeed, int hitFreezeTimer, AssetRef_s<AnimatedSpriteData> dataRef, object unused = null)
			{
				s.position = position;
				s.rotation = rotation;
				s.dataRef = dataRef;
				if (hitFreezeTimer > 0)
				{
					return;
				}
				var frame = s.FrameCurrent;
				s.update_animation(drawSpeed.FloatValue);
				if (s.FrameCurrent != frame)
				{
					State(s).frameCallback?.Invoke(s.FrameCurrent);
				}
			}
		}

		public struct AnimFrameSprite_s
		{
			public AssetRef_s<SpriteData> spriteRef;
		}

		extension(AnimatedSpriteData self)
		{
			/// <summary>The data reached through its own reference (as callers spell it).</summary>
			public AnimatedSpriteData data => self;
		}

		extension(AssetRef_s<AnimatedSpriteData> dataRef)
		{
			public AnimatedSpriteData spriteBoxesRef => dataRef.Asset;
		}

		extension(SpriteData sprite)
		{
			public SpriteData data => sprite;

			public Fix width => sprite.size.x;

			/// <summary>Sprites carry no detail level of their own.</summary>
			public DetailEnum? isDetail => null;
		}

		extension(FixBoundingBox2d_s box)
		{
			public Fix width => box.Width;

			public Fix height => box.Height;
		}

		extension(AnimatedSpriteData data)
		{
			/// <summary>The data itself (callers reach it through two asset hops).</summary>
			public AnimatedSpriteData Asset => data;

			/// <summary>Half the main hurt box: how far the sprite reaches from its position.</summary>
			public FixVec2 spacing => data.MainHurtBox.Size / 2;

			public Fix boundingCircleRadius => data.ellipseRadiusX != 0 ? data.ellipseRadiusX : 1;

			public Fix boundingCircleRadiusX => data.boundingCircleRadius;

			/// <summary>
			/// Animation ids grouped by name prefix: [0] "Idle*", [1] "Begin*", [2] "End*". An empty
			/// group holds animation 0.
			/// </summary>
			public int[][] animationIds
			{
				get
				{
					string[] prefixes = { "Idle", "Begin", "End" };
					var ids = new int[prefixes.Length][];
					for (var i = 0; i < prefixes.Length; ++i)
					{
						var list = new System.Collections.Generic.List<int>();
						for (var a = 0; a < data.animationArray.Length; ++a)
						{
							if (data.animationArray[a].name != null && data.animationArray[a].name.StartsWith(prefixes[i]))
							{
								list.Add(a);
							}
						}
						ids[i] = list.Count > 0 ? list.ToArray() : new[] { 0 };
					}
					return ids;
				}
			}

			public (Fix width, Fix height) bounds_2d => (data.MainHurtBox.Width, data.MainHurtBox.Height);

			/// <summary>Hurt box in 3d, as deep as it is wide.</summary>
			public FixBoundingBox3d_s HurtBox => new FixBoundingBox3d_s(data.MainHurtBox, -data.MainHurtBox.Width / 2, data.MainHurtBox.Width / 2);

			/// <summary>Where the named part is hit, offset along x and mirrored when flipped.</summary>
			public FixVec3 get_hit_position(string name, int offsetX, bool flipX) => new FixVec3(flipX ? -offsetX : offsetX, 0, 0);

			public BoundingBox2d_s Bounds(DirectionEnum side, DirectionEnum depth)
			{
				var box = data.MainHurtBox.ToFloat();
				return side == DirectionEnum.left ? new BoundingBox2d_s(-box.max.x, box.min.y, -box.min.x, box.max.y) : box;
			}

			public AnimatedSpriteData spriteBoxes => data;

			/// <summary>The first collision box of the first animation, else the main hurt box.</summary>
			public FixBoundingBox2d_s collision
			{
				get
				{
					if (data.animationArray.Length > 0 && data.animationArray[0].boxArray != null)
					{
						foreach (var box in data.animationArray[0].boxArray)
						{
							if (box.type == CollisionBoxEnum.collision)
							{
								return box.box.ToFix();
							}
						}
					}
					return data.MainHurtBox;
				}
			}

			/// <summary>The first sprite of each animation.</summary>
			public AnimFrameSprite_s[] frames
			{
				get
				{
					var result = new AnimFrameSprite_s[data.animationArray.Length];
					for (var i = 0; i < result.Length; ++i)
					{
						var frames = data.animationArray[i].runtimeFrameArray;
						var commands = frames != null && frames.Length > 0 ? frames[0].drawingCommandArray : null;
						result[i] = new AnimFrameSprite_s { spriteRef = commands != null && commands.Length > 0 ? commands[0].data : default };
					}
					return result;
				}
			}

			/// <summary>Animation names with their index.</summary>
			public System.Collections.Generic.IEnumerable<(string key, int value)> animations
			{
				get
				{
					for (var i = 0; i < data.animationArray.Length; ++i)
					{
						yield return (data.animationArray[i].name, i);
					}
				}
			}

			/// <summary>Name of the data, for messages.</summary>
			public string id => data.ToString();

			public bool reducePositionFromComponents => false;

			public float drawXOffset => 0f;

			// The data is drawn through the AnimatedSprite that plays it (one per data), placed
			// where its object says, as the characters' sprites are.
			public void update(Fix dt, FixVec3 position, Fix direction) => Player(data).update(dt, position, direction);

			public void draw() => Player(data).draw(RenderStyleEnum.normal);

			/// <summary>Frame frame of the first animation at position, facing direction.</summary>
			public void draw(int frame, Vec3 position, RenderStyleEnum style, FacingDirectionEnum direction, float drawOrder, bool gameplay = false, int layer = 0, float slope = 0f)
			{
				var sprite = Player(data);
				sprite.position = position;
				sprite.FacingDirectionEnum = direction;
				sprite.frame = frame;
				sprite.draw(style);
			}

			public void draw(int frame, Vec3 position, RenderStyleEnum style, FacingDirectionEnum direction, float drawOrder, bool gameplay, int layer, ColorRGBA color) => data.draw(frame, position, style, direction, drawOrder, gameplay, layer);

			public void draw(int frame, FixVec3 position, FixVec3 sortPosition, RenderStyleEnum style, FacingDirectionEnum direction, float drawOrder, SGroup.Switch visibility, bool drawBox) => data.draw(frame, position.ToVec3(), style, direction, drawOrder);

			/// <summary>Frames of the first animation.</summary>
			public AnimatedSpriteData.RuntimeFrame_s[] frameArray => data.animationArray.Length > 0 ? data.animationArray[0].runtimeFrameArray : new AnimatedSpriteData.RuntimeFrame_s[0];
		}
	}
}
