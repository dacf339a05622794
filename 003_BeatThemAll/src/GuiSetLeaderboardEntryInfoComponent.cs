/*
 * Pairs a rank id and a leaderboard type with an instance under tag 56 that keeps no fields. The
 * type is written fully qualified because this file does not import CommonLib.platform.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(56, "Set leaderboard entry info")]
public sealed class GuiSetLeaderboardEntryInfoData : GuiComponentData
{
    [Tag(1)]
    public int rankId;
    [Tag(2)]
    public CommonLib.platform.LeaderboardTypeEnum type;
}

[Tag(56)]
public sealed class GuiSetLeaderboardEntryInfoInstance : GuiComponentInstanceBase<GuiSetLeaderboardEntryInfoData>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetLeaderboardEntryInfoData a) { }
}
