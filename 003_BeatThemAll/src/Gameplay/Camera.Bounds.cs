using CommonLib;

namespace BeatThemAll.Gameplay;

public sealed partial class Camera
{
    /// <summary>The level-space rectangle the camera shows.</summary>
    public BoundingBox2d_s FloatBounds => LevelSpaceBounds;
}
