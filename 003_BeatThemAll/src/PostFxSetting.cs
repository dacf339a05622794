/*
 * Groups the post-processing values. Gamma and bloom each have an enable flag, bloom amount and
 * highlight are three-component Vec3 values, and colour grading uses plain floats.
 */
using CommonLib;

namespace BeatThemAll {
	[ProtoRoot(false)]
	public sealed class PostFxSetting {
		[Tag(5, null, true)]
		public bool enableGamma;
		/// <summary>
		/// Drag limits gamma edits to the range 0–16.
		/// </summary>
		[Tag(6, null, true), Drag(0.01f, 0.0f, 16.0f, 1)]
		public float gamma;

		[Tag(7, null, true)]
		public bool enableBloom;

		/// <summary>
		/// Has three components, so each one can take its own value from the range the tooltip
		/// describes.
		/// </summary>
		[Tooltip("How much we scale up the bloomed color.\n0 means no bloom, 1 means bloom, >1 means over-bright bloom.", false)]
		[Tag(3, null, true)]
		public Vec3 bloomAmount;


		[Tooltip("Factor to 'pow' the base color with, to retain only the brightest.\nHigher means thinner highlight.", false)]
		[Tag(4, null, true)]
		public Vec3 bloomHighlight;

		// Colour grading; a negative vignette, aberration or posterize turns that effect off.
		[Tag(8, null, true)] public float brightness;
		[Tag(9, null, true)] public float saturation;
		[Tag(10, null, true)] public float exposure;
		[Tag(11, null, true)] public float contrast;
		[Tag(12, null, true)] public float vignette;
		[Tag(13, null, true)] public float chromaticAbberation;
		[Tag(14, null, true)] public float posterize;
	}
}
