/*
 * Pairs a player number and a local-player-only flag with an instance under tag 53 that keeps no
 * fields between updates.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(53, "Set player slot context")]
public sealed class GuiSetPlayerSlotContextData : GuiComponentData
{
    [Tag(1)]
    public int playerNum;
    [Tag(2)]
    public bool onlyShowForLocalPlayer;
}
[Tag(53)]
public sealed class GuiSetPlayerSlotContextInstance : GuiComponentInstanceBase<GuiSetPlayerSlotContextData>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetPlayerSlotContextData a) { }
}
