/*
 * Stores a 2D vector as two Fix values and gives it arithmetic, length and conversions to float
 * Vec2 and Vec3; the Tag numbers on x and y are the field numbers huge maps for files.
 */
using System;
namespace CommonLib;

/// <summary>
/// Fixed-point 2D vector.
/// </summary>
public struct FixVec2 : IEquatable<FixVec2>
{
    [Tag(1, null, true)]
    public Fix x;

    [Tag(2, null, true)]
    public Fix y;

    public static readonly FixVec2 Zero = new FixVec2(0, 0);
    public static readonly FixVec2 zero = Zero;
    public static readonly FixVec2 One = new FixVec2(1, 1);
    public static readonly FixVec2 MinusOne = new FixVec2(-1, -1);
    public static readonly FixVec2 epsilon = new FixVec2(new Fix(1L), new Fix(1L));

    public FixVec2(Fix x, Fix y)
    {
        this.x = x;
        this.y = y;
    }

    public FixVec2(int x, int y) : this((Fix)x, (Fix)y) { }

    public FixVec2(float x, float y) : this((Fix)x, (Fix)y) { }

    public FixVec2(double x, double y) : this((Fix)x, (Fix)y) { }

    public FixVec2(FixVec2 other) : this(other.x, other.y) { }

    public Fix X { get => x; set => x = value; }

    public Fix Y { get => y; set => y = value; }

    public Fix SqrMagnitude() => x * x + y * y;

    /// <summary>
    /// Sum of squares in Fix, square root in double, then back to Fix: (3, 4) gives 25, then 5.
    /// </summary>
    public Fix Length => (Fix)System.Math.Sqrt(SqrMagnitude().ToDouble());

    public FixVec2 normalized()
    {
        var length = Length;
        // A zero-length vector returns Zero rather than dividing by zero; (3, 4) becomes (0.6,
        // 0.8).
        return length == 0 ? Zero : new FixVec2(x / length, y / length);
    }

    public FixVec2 abs() => new FixVec2(Fix.Abs(x), Fix.Abs(y));

    /// <summary>True when either component is greater than the other's.</summary>
    public bool greater_than(FixVec2 other) => x > other.x || y > other.y;

    public Vec2 ToVec2() => new Vec2(x.FloatValue, y.FloatValue);

    public Vec3 ToVec3() => new Vec3(x.FloatValue, y.FloatValue, 0f);

    /// <summary>
    /// amount becomes Fix and is not clamped: from (0, 0) to (10, 20) at 0.5 gives (5, 10), while
    /// 1.5 overshoots to (15, 30).
    /// </summary>
    public static FixVec2 Lerp(FixVec2 from, FixVec2 to, float amount) => from + (to - from) * (Fix)amount;

    public static implicit operator FixVec2(Vec2 v) => new FixVec2(v.x, v.y);

    public static FixVec2 operator +(FixVec2 a, FixVec2 b) => new FixVec2(a.x + b.x, a.y + b.y);
    public static FixVec2 operator -(FixVec2 a, FixVec2 b) => new FixVec2(a.x - b.x, a.y - b.y);
    /// <summary>
    /// Component-wise product, not a dot product: (2, 3) * (4, 5) is (8, 15); FixTrig.dot sums the
    /// products instead.
    /// </summary>
    public static FixVec2 operator *(FixVec2 a, FixVec2 b) => new FixVec2(a.x * b.x, a.y * b.y);
    public static FixVec2 operator *(FixVec2 a, Fix b) => new FixVec2(a.x * b, a.y * b);
    public static FixVec2 operator *(int a, FixVec2 b) => new FixVec2(a * b.x, a * b.y);
    public static FixVec2 operator /(FixVec2 a, Fix b) => new FixVec2(a.x / b, a.y / b);
    public static FixVec2 operator /(FixVec2 a, int b) => new FixVec2(a.x / b, a.y / b);
    /// <summary>
    /// Exact per-component equality, matching the fields GetHashCode combines.
    /// </summary>
    public static bool operator ==(FixVec2 a, FixVec2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(FixVec2 a, FixVec2 b) => !(a == b);

    public bool Equals(FixVec2 other) => this == other;
    public override bool Equals(object obj) => obj is FixVec2 other && this == other;
    public override int GetHashCode() => HashCode.Combine(x, y);
    public override string ToString() => $"({x}, {y})";
}
