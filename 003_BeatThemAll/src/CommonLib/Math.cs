namespace CommonLib;

/// <summary>
/// CommonLib's math helpers. Files that import both System and CommonLib pick one Math with a
/// using alias.
/// </summary>
public static class Math
{
    public const float epsilon = 1e-5f;

    public static Fix Min(Fix a, Fix b) => Fix.Min(a, b);

    public static Fix Max(Fix a, Fix b) => Fix.Max(a, b);

    public static float Abs(float value) => System.Math.Abs(value);

    public static float ToFloat(Fix value) => value.FloatValue;

    /// <summary>The whole part of value, clamped to a valid index of an array of count items.</summary>
    public static int ClampIndex(Fix value, int count)
    {
        var index = value.ToInt;
        return index < 0 ? 0 : index >= count ? count - 1 : index;
    }

    public static float RoundToPixel(float value) => System.MathF.Round(value);

    public static bool is_equal_approx(float a, float b) => System.Math.Abs(a - b) <= epsilon;

}
