using CommonLib;
using System.Runtime.CompilerServices;

namespace BeatThemAll;

/// <summary>
/// This data class has no settable fields. The component's stored state is the two tagged arrays on
/// the instance.
/// </summary>
[Tag(88, "multitext", true)]
public sealed class GuiMultiTextData : GuiComponentData
{
	public string[] Keys;
}

[Tag(88)]
public sealed class GuiMultiTextInstance : GuiComponentInstanceBaseWithChildren<GuiMultiTextData>
{
	[Tag(1)]
	public GuiNodeInstance[] instanceArray;
	[Tag(2)]
	public Vec2[] instancePosArray;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected sealed override void intern_update_or_touch(GuiMultiTextData data, UpdateOrTouchDelegate updateOrTouch)
	{
		if (instanceArray == null)
			return;
		for (int i = 0; i < instanceArray.Length; ++i)
			if (instanceArray[i] != null)
				updateOrTouch(instanceArray[i]._data, ref instanceArray[i]);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected sealed override void internal_draw(GuiMultiTextData data, GuiNodeInstance.DrawingContext_s context)
	{
		if (instanceArray == null)
			return;
		// Each text at its own position; the offset is undone after its draw.
		for (int i = 0; i < instanceArray.Length; ++i)
		{
			var position = instancePosArray != null && i < instancePosArray.Length ? instancePosArray[i] : Vec2.zero;
			context.addPos(position);
			instanceArray[i]?.draw(context, false);
			context.addPos(-position);
		}
	}
}
