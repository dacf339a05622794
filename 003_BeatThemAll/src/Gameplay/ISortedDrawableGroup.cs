using System.Collections.Generic;

namespace BeatThemAll
{
	/// <summary>
	/// A drawable that is drawn through several sorted children (sprites, joints) instead of itself.
	/// </summary>
	public interface ISortedDrawableGroup
	{
		void add_children_to_list(ref List<ISortedDrawable> list);
	}

	/// <summary>
	/// An object hidden while it is under the ground (clipped below z zero).
	/// </summary>
	public interface IClipBelowZero
	{
		bool IsBelowZero { get; }
	}

	/// <summary>
	/// Draw list an object goes to; one per GameDrawer renderable list.
	/// </summary>
	public enum RenderLayerEnum
	{
		none,
		underlay,
		behindGround,
		ground,
		gameplayPlane,
		overlay,
	}
}
