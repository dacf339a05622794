/*
 * Adds constants, conversions and operators to shared math structs: FixVec3 computes in Fix and
 * converts to float Vec3 and on to MonoGame's Vector3, and IntRect_s exposes corners whose setters
 * keep the opposite corner fixed. RandomGenerator walks a seed table with two indices kept between
 * calls, and Range scales each draw into a span. Static constructors fill the shared constants
 * before first use.
 */
using System;
using Microsoft.Xna.Framework;
namespace CommonLib;

public partial struct FixVec3
{
    /// <summary>
    /// Zero copies zero and up copies UnitZ, so those two assignments must stay after the ones they
    /// read; moved earlier, they would read the still-unassigned default value.
    /// </summary>
    static FixVec3()
    {
        zero = new FixVec3(0, 0, 0);
        one = new FixVec3(1, 1, 1);
        UnitX = new FixVec3(1, 0, 0);
        UnitY = new FixVec3(0, 1, 0);
        UnitZ = new FixVec3(0, 0, 1);
        Zero = zero;
        up = UnitZ;
    }

    public static readonly FixVec3 Zero;

    /// <summary>Height above the ground is z.</summary>
    public static readonly FixVec3 up;

    public FixVec3(FixVec3 other) : this(other.x, other.y, other.z) { }

    public Fix X { get => x; set => x = value; }

    public Fix Y { get => y; set => y = value; }

    public Fix Z { get => z; set => z = value; }

    public FixVec2 xy { get => new FixVec2(x, y); set { x = value.x; y = value.y; } }

    public Fix SqrMagnitude() => x * x + y * y + z * z;

    /// <summary>
    /// Squares are summed in Fix, the root is taken in double and converted back: (3, 4, 0) gives
    /// 25, then 5.
    /// </summary>
    public Fix Length => (Fix)System.Math.Sqrt(SqrMagnitude().ToDouble());

    public FixVec3 Normalized
    {
        get
        {
            var length = Length;
            // A zero-length vector returns Zero instead of dividing by zero; otherwise (0, 3, 4)
            // divides by 5 to give (0, 0.6, 0.8).
            return length == 0 ? Zero : this / length;
        }
    }

    public Vec3 ToVec3() => new Vec3(x.FloatValue, y.FloatValue, z.FloatValue);

    public static implicit operator FixVec3(Vec3 v) => new FixVec3(v);

    public static FixVec3 operator +(FixVec3 a, FixVec3 b) => new FixVec3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static FixVec3 operator -(FixVec3 a, FixVec3 b) => new FixVec3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static FixVec3 operator *(FixVec3 a, Fix b) => new FixVec3(a.x * b, a.y * b, a.z * b);
    public static FixVec3 operator /(FixVec3 a, Fix b) => new FixVec3(a.x / b, a.y / b, a.z / b);
    public static FixVec3 operator /(FixVec3 a, int b) => new FixVec3(a.x / b, a.y / b, a.z / b);
    public static bool operator ==(FixVec3 a, FixVec3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(FixVec3 a, FixVec3 b) => !(a == b);

    public bool Equals(FixVec3 other) => this == other;
    public override bool Equals(object obj) => obj is FixVec3 other && this == other;
    public override int GetHashCode() => HashCode.Combine(x, y, z);
    public override string ToString() => $"({x}, {y}, {z})";
}

public partial struct IntVec2
{
    static IntVec2()
    {
        one = new IntVec2(1, 1);
        zero = new IntVec2(0, 0);
    }

    public static implicit operator IntVec2(int value) => new IntVec2(value, value);

    public static implicit operator Vec2(IntVec2 v) => new Vec2(v.x, v.y);

    public static bool operator ==(IntVec2 a, IntVec2 b) => a.x == b.x && a.y == b.y;
    public static bool operator !=(IntVec2 a, IntVec2 b) => !(a == b);

    public bool Equals(IntVec2 other) => this == other;
    public override bool Equals(object obj) => obj is IntVec2 other && this == other;
    public override int GetHashCode() => HashCode.Combine(x, y);
}

public partial struct IntVec3
{
    public Vec2 a2 => new Vec2(x, y);

    /// <summary>
    /// The int casts truncate toward zero, so (1.7, -1.7) becomes (1, -1), and z stays 0.
    /// </summary>
    public static explicit operator IntVec3(Vec2 v) => new IntVec3 { x = (int)v.x, y = (int)v.y };

    public bool Equals(IntVec3 other) => x == other.x && y == other.y && z == other.z;
    public override bool Equals(object obj) => obj is IntVec3 other && Equals(other);
    public override int GetHashCode() => HashCode.Combine(x, y, z);
}

public partial struct Vec3
{
    static Vec3()
    {
        zero = new Vec3(0f, 0f, 0f);
        one = new Vec3(1f, 1f, 1f);
    }

    /// <summary>Marks "no position".</summary>
    public static readonly Vec3 invalid = new Vec3(float.NaN, float.NaN, float.NaN);

    public Vec3(FixVec3 v) : this(v.x.FloatValue, v.y.FloatValue, v.z.FloatValue) { }

    public Vec3(float x, Vec2 yz) : this(x, yz.x, yz.y) { }

    public Vec3(Fix x, Fix y, Fix z) : this(x.FloatValue, y.FloatValue, z.FloatValue) { }

    public float X { get => x; set => x = value; }

    public float Y { get => y; set => y = value; }

    public float Z { get => z; set => z = value; }

    public Vec3 set_x(float value) => new Vec3(value, y, z);

    /// <summary>
    /// Subtracts v from x and y only; z takes no part in the result.
    /// </summary>
    public Vec2 SubVec2(Vec2 v) => new Vec2(x - v.x, y - v.y);

    public Vec2 yz => new Vec2(y, z);

    public Vec3 to_vec3() => this;

    public static implicit operator Vector3(Vec3 v) => new Vector3(v.x, v.y, v.z);

    public static implicit operator Vec3(Vector3 v) => new Vec3(v.X, v.Y, v.Z);

    public static implicit operator Vec3(float value) => new Vec3(value, value, value);

    public static Vec3 operator -(Vec3 a) => new Vec3(-a.x, -a.y, -a.z);
    public static Vec3 operator *(Vec3 a, float b) => new Vec3(a.x * b, a.y * b, a.z * b);
    public override string ToString() => $"({x}, {y}, {z})";
}

public partial struct Vec4
{
    static Vec4()
    {
        zero = new Vec4(0f, 0f, 0f, 0f);
        one = new Vec4(1f, 1f, 1f, 1f);
    }
}

public partial struct IntRect_s
{
    public IntRect_s(int x, int y, int width, int height)
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
    }

    /// <summary>The corner at (x, y).</summary>
    public IntVec2 min
    {
        get => new IntVec2(x, y);
        // Moves the min corner while max stays put: with x = 10 and width = 20 (max 30), setting
        // min.x to 5 makes width 25. Width and height must change before x and y, since they read
        // the old values.
        set
        {
            width += x - value.x;
            height += y - value.y;
            x = value.x;
            y = value.y;
        }
    }

    /// <summary>The corner at (x + width, y + height).</summary>
    public IntVec2 max
    {
        get => new IntVec2(x + width, y + height);
        // Keeps min fixed and derives the size from it; nothing clamps, so a max left of or below
        // min yields a negative width or height.
        set
        {
            width = value.x - x;
            height = value.y - y;
        }
    }
}

public sealed partial class RandomGenerator
{
    const int MSEED = 161803398;

    public RandomGenerator()
    {
        init();
    }

    public RandomGenerator(int seed)
    {
        init(seed);
    }

    /// <summary>
    /// Each call steps both indices by one, wrapping from 55 back to 1, subtracts the two table
    /// entries and stores the difference at inext, so later calls see the new state. When both
    /// entries lie in 0 to int.MaxValue - 1, the adjustments keep the result in that range.
    /// </summary>
    int internal_sample()
    {
        var locINext = inext + 1;
        var locINextp = inextp + 1;
        if (locINext >= 56)
            locINext = 1;
        if (locINextp >= 56)
            locINextp = 1;
        var result = seedArray[locINext] - seedArray[locINextp];
        if (result == int.MaxValue)
            result--;
        if (result < 0)
            result += int.MaxValue;
        seedArray[locINext] = result;
        inext = locINext;
        inextp = locINextp;
        return result;
    }

    /// <summary>An int from min (included) to max (excluded); min when the range is empty.</summary>
    public int Range(int min, int max)
    {
        // An empty or inverted range returns min without drawing, so the sequence does not
        // advance.
        if (max <= min)
            return min;
        // sample / int.MaxValue stays below 1, and the span is computed as long to avoid int
        // overflow; Range(10, 13) spans 3, so truncation gives offsets 0 to 2 and results 10 to
        // 12.
        return min + (int)(internal_sample() * (1.0 / int.MaxValue) * ((long)max - min));
    }
}

public partial struct Zone_s
{
    /// <summary>Depth of the zone (in front of and behind it); with both 0 the owner derives them.</summary>
    [Tag(2, null, true)]
    public Fix depth_i;

    [Tag(3, null, true)]
    public Fix depth_z;

    /// <summary>Spacing of the collision grid; any nonzero spacing ignores dynamic walls.</summary>
    [Tag(4, null, true)]
    public Fix spacing_x;

    [Tag(5, null, true)]
    public Fix spacing_y;

    /// <summary>
    /// Untagged: because Zone_s has tagged members, huge maps only those, so BoundingBox and
    /// Position are neither read from nor written to files.
    /// </summary>
    public FixBoundingBox3d_s BoundingBox;
    public FixVec3 Position;
    [Tag(10, null, true)]
    public string Name;
}
