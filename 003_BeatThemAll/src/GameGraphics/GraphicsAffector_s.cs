namespace BeatThemAll.GameGraphics
{
    /// <summary>
    /// A change gameplay asks of the drawing of the game view (com.add_affector).
    /// </summary>
    public struct GraphicsAffector_s
    {
    }
}
