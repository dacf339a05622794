/*
 * Pairs GuiMultiTextData, which lists text keys, with GuiMultiTextInstance. The instance shares
 * tag 88, keeps child node instances alongside an array of 2D positions, and overrides the
 * update-or-touch and draw hooks.
 */
using CommonLib;
using System.Runtime.CompilerServices;

namespace BeatThemAll;

[Tag(88, "multitext", true)]
public sealed class GuiMultiTextData : GuiComponentData
{
	/// <summary>
	/// Keys has no Tag attribute, unlike the fields of the other component data classes here.
	/// </summary>
	public string[] Keys;
}

[Tag(88)]
public sealed class GuiMultiTextInstance : GuiComponentInstanceBaseWithChildren<GuiMultiTextData>
{
	[Tag(1)]
	public GuiNodeInstance[] instanceArray;
	/// <summary>
	/// A second tagged array beside instanceArray, typed to hold one Vec2 per element.
	/// </summary>
	[Tag(2)]
	public Vec2[] instancePosArray;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected sealed override void intern_update_or_touch(GuiMultiTextData data, UpdateOrTouchDelegate updateOrTouch)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected sealed override void internal_draw(GuiMultiTextData data, GuiNodeInstance.DrawingContext_s context)
	{
	}
}
