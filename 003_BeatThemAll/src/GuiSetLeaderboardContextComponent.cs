/*
 * Pairs data listing leaderboard id and display-name pairs with an instance under tag 55 that
 * starts with firstUpdate set to true.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(55, "Set leaderboard context")]
public sealed class GuiSetLeaderboardContextData : GuiComponentData
{
    [Tag(1)]
    public LeaderboardItem_s[] leaderboardList;
    
    /// <summary>
    /// As a struct, each array element holds both strings inline, and both default to null.
    /// </summary>
    public struct LeaderboardItem_s
    {
        [Tag(1)]
        public string leaderBoardId;
        [Tag(2)]
        public string leaderBoardDisplayName;
    }
}

[Tag(55)]
public sealed class GuiSetLeaderboardContextInstance : GuiComponentInstanceBase<GuiSetLeaderboardContextData>
{
    private bool firstUpdate = true;
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetLeaderboardContextData a) { }
}
