/*
 * Defines the value types used for positions and shapes: fixed-point vectors (FixVec3) beside
 * float ones (Vec3, Vec4, Rect_s), integer vectors and rects, 2D line segments and zones, and a
 * seedable random generator. The structs expose plain mutable fields. The lerp methods and the Xy
 * setters change the value in place rather than returning a new one. FixVec3 can be built from a
 * Vec3, and Rect_s from a 2D bounding box. RandomGenerator keeps its whole state in inext, inextp
 * and seedArray, and init fills all three from a single int seed.
 */
using System;
using System.Runtime.CompilerServices;
namespace CommonLib;

public partial struct FixVec3 : IEquatable<FixVec3>
{
    public static readonly FixVec3 zero;

    public static readonly FixVec3 one;

    public static readonly FixVec3 UnitX;

    public static readonly FixVec3 UnitY;

    public static readonly FixVec3 UnitZ;

    [Tag(1, null, true)]
    public Fix x;

    [Tag(2, null, true)]
    public Fix y;

    [Tag(3, null, true)]
    public Fix z;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FixVec3(Fix x, Fix y, Fix z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    /// <summary>
    /// Takes x and y from the 2D vector and z separately: (3,4) with z 7 gives (3,4,7).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FixVec3(FixVec2 xy, Fix z)
    {
        x = xy.x;
        y = xy.y;
        this.z = z;
    }

    /// <summary>
    /// Each float component goes through the float-to-Fix conversion, so the result carries Fix's
    /// precision, not the float's.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FixVec3(Vec3 vector)
    {
        x = vector.x;
        y = vector.y;
        z = vector.z;
    }

    /// <summary>
    /// Write-only: replaces x and y and leaves z as it was.
    /// </summary>
    public FixVec2 Xy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            x = value.x;
            y = value.y;
        }
    }

    /// <summary>
    /// True only when all three components equal zero; any nonzero component makes it false.
    /// </summary>
    public bool IsZero
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => x == 0 && y == 0 && z == 0;
    }

    /// <summary>
    /// Moves this vector in place a fraction of the way to target. Amount 0 leaves it, 1 lands on
    /// target, and from (0,0,0) toward (10,0,0) with 0.5 it ends at (5,0,0); amounts outside 0..1
    /// overshoot. Because it mutates this, calling it on a copy leaves the original unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void lerp(FixVec3 target, Fix amount)
    {
        this += (target - this) * amount;
    }

    /// <summary>
    /// Example: amount 1 with secondAmount 0 snaps x and y onto target while z stays where it was.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void lerp(FixVec3 target, Fix amount, Fix secondAmount)
    {
        // The first amount moves x and y, the second z.
        x += (target.x - x) * amount;
        y += (target.y - y) * amount;
        z += (target.z - z) * secondAmount;
    }
}

public partial struct IntRect_s
{
    [Tag(1, null, true)]
    public int x;

    [Tag(2, null, true)]
    public int y;

    [Tag(3, null, true)]
    public int width;

    [Tag(4, null, true)]
    public int height;

    public static IntRect_s invalidInfinite;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void union(IntRect_s other)
    {

    }

    public IntVec2 Size
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }
}

public partial struct IntVec2 : IEquatable<IntVec2>
{
    [Tag(1, null, true)]
    public int x;

    [Tag(2, null, true)]
    public int y;

    public static IntVec2 one;

    public static IntVec2 zero;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IntVec2(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}

public partial struct IntVec3 : IEquatable<IntVec3>
{
    [Tag(1, null, true)]
    public int x;

    [Tag(2, null, true)]
    public int y;

    [Tag(3, null, true)]
    public int z;

    public IntVec2 Xy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {

        }
    }
}

public partial struct FixLineSegment2d_s
{
    /// <summary>
    /// [ThreadStatic] gives every thread its own list, so scratch use on one thread cannot disturb
    /// another; on each thread it starts at its default value.
    /// </summary>
    [ThreadStatic]
    static ListOfStruct<FixLineSegment2d_s> tempList;

    public FixVec2 v1;

    public FixVec2 v2;

    public FixVec2 n;

    public uint uid;

    public int zoneId;

    public bool isContigousWithPrevious;

    public bool isInfinite;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FixLineSegment2d_s(FixVec2 start, FixVec2 end, FixVec2 normal = default(FixVec2), uint segmentUid = 0, int segmentZoneId = -1, bool flag = false)
    {

    }

    public static ListOfStruct<FixLineSegment2d_s> TempList
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    public bool IsVertical
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }
}

public sealed partial class RandomGenerator
{
    [Tag(1, null, true)]
    public int inext;

    [Tag(2, null, true)]
    public int inextp;

    [Tag(3, null, true)]
    public int[] seedArray;

    /// <summary>
    /// Seeds from Environment.TickCount, so separate runs usually differ, but two calls that read
    /// the same tick value produce the same sequence.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void init()
    {
        init(Environment.TickCount);
    }

    /// <summary>
    /// Seeds the subtractive generator (the same one System.Random uses), so a seed always gives
    /// the same sequence.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void init(int seed)
    {
        // Math.Abs throws OverflowException for int.MinValue, so that one seed is mapped to
        // int.MaxValue instead; seeds 5 and -5 end up in the same state.
        var subtraction = seed == int.MinValue ? int.MaxValue : System.Math.Abs(seed);
        var mj = MSEED - subtraction;
        // 56 slots: index 0 is never written and stays 0, and indices 1..55 hold the state.
        seedArray = new int[56];
        seedArray[55] = mj;
        var mk = 1;
        // Because 21 and 55 share no factor, 21*i % 55 visits each of 1..54 exactly once (i=1
        // gives 21, i=2 gives 42, i=3 gives 8), scattering successive differences across the
        // array.
        for (var i = 1; i < 55; i++)
        {
            var ii = 21 * i % 55;
            seedArray[ii] = mk;
            mk = mj - mk;
            // A negative difference is wrapped back up by int.MaxValue, the same rule the mixing
            // passes below use.
            if (mk < 0)
                mk += int.MaxValue;
            mj = seedArray[ii];
        }
        // Four mixing passes: each slot i subtracts slot 1+(i+30)%55, which is 31 ahead and wraps
        // within 1..55 (i=1 reads 32, i=30 reads 6).
        for (var k = 1; k < 5; k++)
        {
            for (var i = 1; i < 56; i++)
            {
                seedArray[i] -= seedArray[1 + (i + 30) % 55];
                if (seedArray[i] < 0)
                    seedArray[i] += int.MaxValue;
            }
        }
        // Resets the two indices 21 apart, so reseeding with the same value restores exactly the
        // same state.
        inext = 0;
        inextp = 21;
    }
}

public partial struct Rect_s
{
    [Tag(1, null, true)]
    public float x;

    [Tag(2, null, true)]
    public float y;

    [Tag(3, null, true)]
    public float width;

    [Tag(4, null, true)]
    public float height;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Rect_s(float x, float y, float width, float height)
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Rect_s(Vec2 position, Vec2 size) : this(position.x, position.y, size.x, size.y)
    {

    }

    /// <summary>
    /// Position is the box minimum and size is max minus min: min (1,2) and max (4,6) give x 1, y
    /// 2, width 3, height 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Rect_s(BoundingBox2d_s box) : this(box.min, box.max - box.min)
    {

    }

    public Vec2 Position
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => new Vec2(x, y);
    }
}

public partial struct Vec3
{
    [Tag(1, null, true)]
    public float x;

    [Tag(2, null, true)]
    public float y;

    [Tag(3, null, true)]
    public float z;

    public static Vec3 zero;

    public static Vec3 one;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vec3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    /// <summary>
    /// The 2D form places the point at z = 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vec3(float x, float y)
    {
        this.x = x;
        this.y = y;
        z = 0f;
    }

    /// <summary>
    /// Replaces only x and y and keeps the existing z.
    /// </summary>
    public Vec2 Xy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            x = value.x;
            y = value.y;
        }
    }

    /// <summary>
    /// Drops y: (1,2,3) yields (1,3).
    /// </summary>
    public Vec2 Xz
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => new Vec2(x, z);
    }
}

public partial struct Vec4
{
    [Tag(1, null, true)]
    public float x;

    [Tag(2, null, true)]
    public float y;

    [Tag(3, null, true)]
    public float z;

    [Tag(4, null, true)]
    public float w;

    public static Vec4 zero;

    public static Vec4 one;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vec4(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }
}

public partial struct Zone_s
{
    [Tag(1, null, true)]
    public FixVec2[] pointArray;

    public FixVec2[] _triangleArray;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void add_potential_collision_lines(ListOfStruct<FixLineSegment2d_s> lines, FixBoundingBox2d_s bounds, uint segmentUid = 0, int segmentZoneId = -1, FixVec2 offset = default(FixVec2), bool firstFlag = false, bool secondFlag = false)
    {

    }

    public bool IsNormalInward
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    public bool IsEmpty
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }
}
