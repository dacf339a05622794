/*
 * Stores a float 2D vector with component-wise arithmetic, Fix scaling through FloatValue, and
 * conversions to FixVec2, Vec3 and MonoGame's Vector2; the tags on x and y are the field numbers
 * huge maps.
 */
using System;
using Microsoft.Xna.Framework;
namespace CommonLib;

/// <summary>
/// Float 2D vector (display side: pixels, scales, angles).
/// </summary>
public struct Vec2 : IEquatable<Vec2>
{
    [Tag(1, null, true)]
    public float x;

    [Tag(2, null, true)]
    public float y;

    public static readonly Vec2 zero = new Vec2(0f, 0f);
    public static readonly Vec2 Zero = zero;
    public static readonly Vec2 one = new Vec2(1f, 1f);
    public static readonly Vec2 unit = one;
    public static readonly Vec2 up = new Vec2(0f, 1f);
    public static readonly Vec2 right = new Vec2(1f, 0f);

    public Vec2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public Vec2(Fix x, Fix y) : this(x.FloatValue, y.FloatValue) { }

    /// <summary>
    /// The setter replaces both components at once by assigning the whole struct.
    /// </summary>
    public Vec2 xy { get => this; set => this = value; }

    public float X { get => x; set => x = value; }

    public float Y { get => y; set => y = value; }

    /// <summary>
    /// (3, 4) has length 5.
    /// </summary>
    public float Length => MathF.Sqrt(x * x + y * y);

    /// <summary>This ratio of a size of the given pixel dimensions, in whole pixels.</summary>
    public Vec2 to_pixels(IntVec2 size) => new Vec2(MathF.Round(x * size.x), MathF.Round(y * size.y));

    /// <summary>The uniform scale picked from a scale pair: the larger magnitude, keeping its sign.</summary>
    public float to_selectable_float() => MathF.Abs(x) >= MathF.Abs(y) ? x : y;

    /// <summary>
    /// z is set to 0.
    /// </summary>
    public Vec3 to_vec3() => new Vec3(x, y, 0f);

    public Vec2 MulVec2(float factor) => new Vec2(x * factor, y * factor);

    /// <summary>
    /// Flips x only: (3, 2) becomes (-3, 2).
    /// </summary>
    public Vec2 mirrored() => new Vec2(-x, y);

    public bool Compare(Vec2 other) => this == other;

    /// <summary>
    /// Goes through the FixVec2(float, float) constructor.
    /// </summary>
    public FixVec2 ToFix() => new FixVec2(x, y);

    /// <summary>
    /// One float fills both components: 2 becomes (2, 2).
    /// </summary>
    public static implicit operator Vec2(float value) => new Vec2(value, value);

    public static implicit operator Vector2(Vec2 v) => new Vector2(v.x, v.y);

    public static Vec2 operator +(Vec2 a, Vec2 b) => new Vec2(a.x + b.x, a.y + b.y);
    public static Vec2 operator -(Vec2 a, Vec2 b) => new Vec2(a.x - b.x, a.y - b.y);
    public static Vec2 operator -(Vec2 a) => new Vec2(-a.x, -a.y);
    public static Vec2 operator *(Vec2 a, Vec2 b) => new Vec2(a.x * b.x, a.y * b.y);
    /// <summary>
    /// Divides per component; under float rules a zero divisor component gives infinity, or NaN
    /// when the dividend is also zero.
    /// </summary>
    public static Vec2 operator /(Vec2 a, Vec2 b) => new Vec2(a.x / b.x, a.y / b.y);
    public static Vec2 operator *(Vec2 a, float b) => new Vec2(a.x * b, a.y * b);
    public static Vec2 operator *(float a, Vec2 b) => new Vec2(a * b.x, a * b.y);
    public static Vec2 operator /(Vec2 a, float b) => new Vec2(a.x / b, a.y / b);
    /// <summary>
    /// Fix factors convert to float first, so Vec2 math stays in float.
    /// </summary>
    public static Vec2 operator *(Vec2 a, Fix b) => a * b.FloatValue;
    public static Vec2 operator /(Vec2 a, Fix b) => a / b.FloatValue;
    /// <summary>
    /// Exact float equality with no tolerance; Compare uses the same test, and a NaN component
    /// never compares equal.
    /// </summary>
    public static bool operator ==(Vec2 a, Vec2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(Vec2 a, Vec2 b) => !(a == b);

    public bool Equals(Vec2 other) => this == other;
    public override bool Equals(object obj) => obj is Vec2 other && this == other;
    public override int GetHashCode() => HashCode.Combine(x, y);
    public override string ToString() => $"({x}, {y})";
}
