using CommonLib;
using System;
using System.Collections.Generic;
using Common;
#if BUILD_WITH_XNA
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
#elif BUILD_WITH_FNA
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
#endif

namespace BeatThemAll {
	[ProtoRoot(false)]
	[EditableAsset("Animated Sprite", "Spr", "AnimatedSprites")]
	public sealed partial class AnimatedSpriteData : IRootAssetEvents {
		[Tag(3, null, true), YamlPreviousName("palette")]
		public AssetRef_s<TextureProxy> paletteRef;

		public struct SpriteDrawingCommand_s {

			[Tag(1, null, true)]
			public AssetRef_s<SpriteData> data;

			[Tag(3, null, true)]
			public SpriteEffectEnum spriteEffect;

			[Tag(2, null, true)]
			public Vec2 position;

			[Tag(4, null, true)]
			public float rotation;

			[Tag(5, null, true)]
			public Vec2 scale;

			[Tag(6, null, true)]
			public Color_s color;

			[Tag(7, null, true)]
			public bool onlyDisplayInEditionWindow;

			[Tag(8, null, true)]
			public bool isXmasEgg;

			[Tooltip("only used for Floyd, since he's got big hands", false)]
			[Tag(9, null, true)]
			public bool useSpriteSortedWeaponRendering;

			public bool ShouldBeDrawn {
				get {
					bool dataExists = data.Get() != null;
					bool weaponDummyNeeded = !useSpriteSortedWeaponRendering;
					bool hideXmasEgg = Common.diagnostics.is_not_xmas() && isXmasEgg;
					return dataExists && weaponDummyNeeded && !hideXmasEgg;
				}
			}
		}

		public static Animation defaultMissingAnimation;

		public sealed class Animation : CommonLib.INamed {

			public string name;

			[Tag(1, null, true)]
			[YamlPreviousName("name")]
			public string Name { get => name; set { name = value; } }
			[Tag(3, null, false)]
			public AnimatedSpriteData.RuntimeFrame_s[] runtimeFrameArray;

			[Tag(4, null, false)]
			public AnimatedSpriteData.Box_s[] boxArray;

			[Tag(5, "Trail Duration", true), Drag(0.1f, 0, 100, 1),
			Tooltip("For moves with trails, the trail will stay when the anim changes to something else.", false)]
			public int effectTrailDuration;
			public int Length {
				get => runtimeFrameArray.Length;
			}

			public AnimationEnum _enum;
		}

		public struct Box_s {
			[Tag(1, null, true)]
			public BoundingBox2d_s box;

			[Tag(2, null, true)]
			public CollisionBoxEnum type;

			[Tag(3, null, true)]
			public int time;

			[Tag(4, null, true)]
			public int duration;
		}

		public struct GrabDummy_s {
			[Tag(1, null, true)]
			public FixVec2 offset;

			[Tag(3, null, true)]
			public int angleFrame;

			[Tag(4, null, true)]
			public bool backFromSource;

			[Tag(5, null, true)]
			public bool overSource;
		}

		public struct RuntimeFrame_s {
			[Tag(1, null, true)]
			public AnimatedSpriteData.SpriteDrawingCommand_s[] drawingCommandArray;

			[Tag(2, null, true)]
			public Vec2 displacement;

			[Tag(3, null, true)]
			public BeatThemAll.Gameplay.FunctionData function;

			[Tag(4, null, true)]
			public AnimatedSpriteData.GrabDummy_s[] grabDummyArray;

			[Tag(5, null, true)]
			public AnimatedSpriteData.WeaponDummy_s[] weaponDummyArray;
		}

		public struct SpriteReplace_s {
			[Tag(1, null, true)]
			public string path;

			[Tag(2, null, true)]
			public AssetRef_s<SpriteData> spriteRef;
		}

		public struct WeaponDummy_s {
			[Tag(1, null, true)]
			public FixVec2 offset;

			[Tag(2, null, true)]
			public Fix rotation;

			[Tag(3, null, true)]
			public int frame;
		}

		[Tag(2, null, true)]
		public Fix ellipseRadiusX;

		[Tag(1, null, true)]
		public Animation[] animationArray;

		[Tag(4, null, true)]
		public AssetRef_s<AnimatedSpriteData> baseSprite;

		[Tag(5, null, true)]
		public SpriteReplace_s[] spriteReplaceArray;

		[Tag(6, null, true)]
		public Fix referenceWalkSpeed;

		[Tooltip("Only used for big-handed floyd", false)]
		[Tag(7, null, true)]
		public bool interleaveWeaponDummyDrawing;

		public bool HasProxy => paletteRef.path != null;
		public Fix EllipseRadiusX => ellipseRadiusX;

		public Fix ReferenceWalkSpeed => referenceWalkSpeed;

		public AnimatedSpriteData.Animation[] RuntimeAnimArray => animationArray;
		private Dictionary<string, int> _animationIdByName;
		private int[] _animationIdByEnum;

		static string[] animationEnumNameArray = ((AnimationEnum[])Enum.GetValues(typeof(AnimationEnum))).names();

		public Dictionary<string, int> _spriteReplaceByPath;

		FixBoundingBox2d_s _mainHurtBox;
		public FixBoundingBox2d_s MainHurtBox {
			get {
				if (_mainHurtBox.empty) {
					bool found = false;
					foreach (AnimatedSpriteData.Animation animation in animationArray) {
						foreach (AnimatedSpriteData.RuntimeFrame_s runtimeFrame in animation.runtimeFrameArray) {
							foreach (AnimatedSpriteData.Box_s box in animation.boxArray) {
								if (box.type == CollisionBoxEnum.hurt) {
									_mainHurtBox = box.box * Fix.One;
									found = true;
									break;
								}
							}
						}

						if (found)
							break;
					}

					if (!found)
						_mainHurtBox = default;
				}

				return _mainHurtBox;
			}
		}

		public void on_root_asset_modified(string path) {
			_mainHurtBox = default;
			assetPath = path;
		}
	}
}
