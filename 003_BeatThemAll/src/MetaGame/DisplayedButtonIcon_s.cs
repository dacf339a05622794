namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The icon a button face shows (GuiButtonFaceData.Icon).
    /// </summary>
    public struct DisplayedButtonIcon_s
    {
    }
}
