using CommonLib;

namespace BeatThemAll.Gameplay;

/// <summary>
/// What the particles read of the camera: the render size and the depth of the scene in view.
/// </summary>
public sealed partial class Camera
{
    public static float DefaultRenderWidth = Constants.gameWidth.FloatValue;
    public static float DefaultRenderHeight = Constants.gameHeight.FloatValue;
    /// <summary>
    /// Height of the whole playfield: a particle at this z is on the gameplay plane's depth.
    /// </summary>
    public static float ChallengeTotalHeight = Constants.gameHeight.FloatValue;
    /// <summary>
    /// Depth of the scene the camera is in; particles on the gameplay plane behind it are culled.
    /// </summary>
    public static float currentCameraSceneZ;
}
