namespace BeatThemAll.GameGraphics
{
    /// <summary>
    /// Why a player's score went up, for the score pop-ups (GuiAddedScoreInstance).
    /// </summary>
    public enum ScoreIncreaseReasonEnum
    {
        pickup,
        combo,
        newLife,
        newLifeIn,
    }
}
