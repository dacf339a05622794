namespace CommonLib;

public static class MathEx
{
    /// <summary>
    /// Screen height of a world height. The gameplay camera is orthographic with no vertical
    /// squash, so a height keeps its size: 200 stays 200.
    /// </summary>
    public static double ProjectHeightInScreen(double height) => height;
}

/// <summary>A scale, then a rotation (radians, around z), then a translation.</summary>
public struct TransformSRT
{
    public FixVec3 translation;
    public Fix rotation;
    public FixVec2 scale;

    public TransformSRT(FixVec3 translation, Fix rotation, FixVec2 scale)
    {
        this.translation = translation;
        this.rotation = rotation;
        this.scale = scale;
    }
}
