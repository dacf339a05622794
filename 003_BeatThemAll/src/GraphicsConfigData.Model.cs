using CommonLib;

// The members that the serializer (StandaloneTypeModel.cs) writes on the graphics configuration and
// that it lacked. A [Tag] carries the field number that writer uses where that number is free in
// the class.
namespace BeatThemAll {
	public sealed partial class GraphicsConfigData {
		public int Width;

		[Tag(2, null, true)]
		public int Height;

		public FixVec2 RenderTargetPosition;
		public FixVec2 RenderTargetDimension;
		public FixVec2 DesiredRenderTargetDimension;

		[Tag(4, null, true)]
		public string HeightFog;

		[Tag(5, null, true)]
		public string DistanceFog;

		public string CameraNoise;
		public int RaceSeed;
		public SpriteDrawerData[] SpriteDrawers;
	}
}
