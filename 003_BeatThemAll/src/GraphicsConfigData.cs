/*
 * Holds graphics tuning values as one editable asset: lighting, shadows, post-processing, menus,
 * pickups and the timings of level and bonus transitions. It has no logic of its own, and every
 * field is plain data. The Tag numbers are all different but do not follow declaration order, so a
 * field's number cannot be worked out from its position.
 */
using static BeatThemAll.MetaGame.Configuration;
using CommonLib;

namespace BeatThemAll {
	[ProtoRoot(false)]
	[EditableAsset("Graphics Configuration", "", "")]
	public sealed partial class GraphicsConfigData {
		[Tag(25, null, true)]
		public float zxVisualRatio;

		[Tag(11, null, true)]
		public float hitFreezeVibrationDistance;

		[Tag(43, null, true)]
		public bool plainLights;

		[Tag(18, null, true)]
		public float rimLightFatnessFactor;

		[Tag(19, null, true)]
		public float rimLightBrightnessFactor;

		[Tag(24, null, true)]
		public float rimLightExtraEdge;

		[Tag(26, null, true)]
		public float frontLightBrightnessRatio;

		/// <summary>
		/// Drag limits editor input to 0–1, matching the two ends the tooltip describes.
		/// </summary>
		[Tag(27, null, true), Drag(0.01f, 0.0f, 1.0f, 1),
		Tooltip("To make them stand out a bit better.\n0: unlit, 1: fully shaded.", false)]
		public float pickupLightingFactor;

		[Tag(39, null, true)]
		public bool hudDrawnBehindCharacters;

		/// <summary>
		/// Bloom, gamma and colour grading sit in a separate PostFxSetting object rather than as
		/// flat fields here.
		/// </summary>
		[Tag(14, null, true)]
		public PostFxSetting postFx;

		[Tag(6, null, true)]
		public bool shadowBlobEnabled;

		/// <summary>
		/// Has two components, so the shadow can be squeezed by different amounts along x and y.
		/// </summary>
		[Tag(7, null, true), Tooltip("The sprite is already scaled to fit the hurbox. But we can Squeeze it a little more.", false)]
		public Vec2 shadowScaleFactor;

		[Tooltip("Scale at 100px in the air. We extrapolate this if getting higher.", false)]
		[Tag(8, null, true)]
		public float shadowShrinkInAir;

		[Tag(9, null, true)]
		public float shadowOpacityBase;

		[Tooltip("Opacity at 100px in the air. We extrapolate this if getting higher.", false)]
		[Tag(10, null, true)]
		public float shadowOpacityInAir;

		/// <summary>
		/// Kept apart from shadowShrinkInAir so thrown objects get their own shrink; a value of 1
		/// leaves the shadow size unchanged.
		/// </summary>
		[Tooltip("Scale at 100px in the air. We extrapolate this if getting higher. 1 means no change.", false)]
		[Tag(51, null, true)]
		public float throwableShadowShrinkInAir;

		[Tag(12, null, true), Drag(0.01f, 0.0f, 1.0f, 1),
		Tooltip("0 to keep the shadow from moving when player jumps up.\n1 for physical correctness.", false)]
		public float shadowOffsetWithHeightFactor;

		[Tag(53, null, true), Tooltip("Dependant on the shader's spread and number of taps", false)]
		public int menuBlurWidth;

		/// <summary>
		/// Each component can be edited between -1 and 1.
		/// </summary>
		[Tag(17, null, true), Drag(0.01f, -1.0f, 1.0f, 1)]
		public Vec2 defaultLevelFadeDirection;

		[Tag(20, null, true), Drag(0.01f, 0.0f, 2.0f, 1)]
		public float weaponBarScale;

		[Tag(1, null, true), Drag(0.01f, 0.0f, 30.0f, 1),
		Tooltip("Seconds before the pigeons or rats respawn.", false)]
		public float interactiveSpriteCooldown;

		[Tag(44, null, true)]
		public float rippleParticlesSpawnPeriod;
		[Tag(45, null, true)]
		public float rippleParticlesStaticSpawnPeriod;

		[Tag(46, null, true)]
		public Color_s[] gamepadColorByPlayerId;

		[Tag(47, null, true)]
		public Color_s[] eliteShieldColors;

		[Tag(48, null, true), Tooltip("For selection in CharacterSelect screen", false)]
		public float rotalphWidth;
		[Tag(49, null, true), Tooltip("For selection in CharacterSelect screen", false)]
		public float rotalphDepth;

		[Tag(50, null, true)]
		public Color_s toxicReflection;

		[Tag(52, null, true)]
		public GfxConfig[] gfxConfig;

		[Tag(54, null, true), Tooltip("in frames", false)]
		public int nextLevelSurvivalTransitionDuration;

		/// <summary>
		/// Kept apart from nextLevelSurvivalTransitionDuration so the first survival transition can
		/// have its own length in frames.
		/// </summary>
		[Tag(55, null, true), Tooltip("in frames", false)]
		public int nextLevelSurvivalFirstTransitionDuration;

		[Tag(56, null, true), Tooltip("in frames", false)]
		public int nextLevelTransitionDuration;

		[Tag(57, null, true), Tooltip("in frames. Wait time before the transition.", false)]
		public int gotoBonusTransitionDuration1;

		/// <summary>
		/// The bonus transition is a wait followed by the transition itself, so it spans both
		/// values, e.g. 30 + 60 = 90 frames.
		/// </summary>
		[Tag(58, null, true), Tooltip("in frames. Length of the transition.", false)]
		public int gotoBonusTransitionDuration2;

		[Tag(60, null, true), Tooltip("in frames", false)]
		public int survivalObjectGlitchOutDuration;
	}
}
