/*
 * Pairs data for a leaderboard index, two highlight colors, a blink depth and a blink speed with
 * an instance under tag 57 that overrides internal_update.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(57, "Highlight if leaderboard id match")]
public sealed class GuiHighlightIfLeaderboardIdMatchData : GuiComponentData
{
    [Tag(1)]
    public int leaderboardIndex;
    [Tag(2)]
    public Color_s highlightColor1;
    [Tag(3)]
    public Color_s highlightColor2;
    [Tag(4)]
    public float blinkDepth;
    [Tag(5)]
    public float blinSpeed;
}
[Tag(57)]
public sealed class GuiHighlightIfLeaderboardIdMatchInstance : GuiComponentInstanceBase<GuiHighlightIfLeaderboardIdMatchData>
{
    /// <summary>
    /// Starts at 0 and, as an instance field, keeps its value between updates.
    /// </summary>
    private float accumlator = 0;
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiHighlightIfLeaderboardIdMatchData a) { }

}
