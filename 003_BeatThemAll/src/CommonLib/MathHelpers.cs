namespace CommonLib;

/// <summary>Fixed-point trigonometry (angles in radians).</summary>
public static class FixTrig
{
    public static Fix sin(Fix angle) => (Fix)System.Math.Sin(angle.ToDouble());

    public static Fix cos(Fix angle) => (Fix)System.Math.Cos(angle.ToDouble());

    public static float dot(Vec2 a, Vec2 b) => a.x * b.x + a.y * b.y;

    public static Fix dot(FixVec2 a, FixVec2 b) => a.x * b.x + a.y * b.y;
}

public static class FixMath
{
    public static readonly Fix one = Fix.One;

    public static readonly Fix tau = (Fix)(2 * System.Math.PI);

    /// <summary>Angle step per frame of the quake wobble: a full turn every 8 frames.</summary>
    public static readonly Fix quakeAnticipationAmplification = (Fix)(System.Math.PI / 4);

    public static Fix sin(Fix angle) => FixTrig.sin(angle);
}

public static partial class math
{
    public static float abs(float value) => System.Math.Abs(value);

    public static int abs(int value) => System.Math.Abs(value);

    public static float sin(float angle) => System.MathF.Sin(angle);

    public static float cos(float angle) => System.MathF.Cos(angle);

    /// <summary>value, capped at high.</summary>
    public static float clampHi(float value, float high) => value > high ? high : value;
}

public static class MathExt
{
    /// <summary>value / range, clamped to 0..1.</summary>
    public static float fitTo01(float range, float value)
    {
        if (range <= 0f)
            return value > 0f ? 1f : 0f;
        var ratio = value / range;
        return ratio < 0f ? 0f : ratio > 1f ? 1f : ratio;
    }

    public static float lerp(float from, float to, float amount) => from + (to - from) * amount;

    public static float min(float a, float b) => a < b ? a : b;
}

public static class FloatMath
{
    public static float Lerp(float from, float to, float amount) => from + (to - from) * amount;

    public static Vec2 Lerp(Vec2 from, Vec2 to, float amount) => from + (to - from) * amount;

    public static Color_s Lerp(Color_s from, Color_s to, float amount) => Color_s.Lerp(from, to, amount);
}

public static class Mathf
{
    public static Fix Max(Fix a, Fix b) => Fix.Max(a, b);
}

public static class Maths
{
    /// <summary>value, raised to min when below it.</summary>
    public static float ClampMin(float value, float min) => value < min ? min : value;
}

public static class MathInt
{
    /// <summary>
    /// Index of the last keyframe whose Time is at or before time; before the first one this is -1,
    /// or 0 when clamp is set (-1 for no keyframes at all).
    /// </summary>
    public static int GetClampedIndexBeforeOrEqualTo<T>(T[] keyframes, int time, bool clamp) where T : math.IKeyframe
    {
        var index = -1;
        while (index + 1 < keyframes.Length && keyframes[index + 1].Time <= time)
            index++;
        return index < 0 && clamp && keyframes.Length > 0 ? 0 : index;
    }
}

public static class Global
{
    public const float PI2 = 2f * System.MathF.PI;
}
