/*
 * Pairs a data class with no fields with an instance under tag 58 that overrides only
 * internal_update.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(58, "Set avatar texture")]
public sealed class GuiSetAvatarTextureData : GuiComponentData;

[Tag(58)]
public sealed class GuiSetAvatarTextureInstance : GuiComponentInstanceBase<GuiSetAvatarTextureData>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetAvatarTextureData a) { }
}
