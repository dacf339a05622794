using System;
using System.Runtime.CompilerServices;
namespace CommonLib;

public partial struct FixVec3 : IEquatable<FixVec3>
{
    /// <summary>
    /// Being static readonly, these values are copied before any mutating member such as lerp runs
    /// on them, so the shared value never changes.
    /// </summary>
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

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FixVec3(FixVec2 xy, Fix z)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FixVec3(Vec3 vector)
    {

    }

    public FixVec2 Xy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {

        }
    }

    public bool IsZero
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    /// <summary>
    /// Changes this vector in place and returns nothing. Called on a copy, such as a list element
    /// fetched by value, it changes only that copy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void lerp(FixVec3 target, Fix amount)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void lerp(FixVec3 target, Fix amount, Fix secondAmount)
    {

    }
}

public struct IntRect_s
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

    /// <summary>
    /// Changes this rectangle in place, so the same copy rule as FixVec3.lerp applies.
    /// </summary>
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

public struct FixLineSegment2d_s
{
    /// <summary>
    /// ThreadStatic gives each thread its own list. A field initializer would run only once, so on
    /// every other thread the field would start out null.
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

    /// <summary>
    /// Leaving out the optional arguments gives a zero normal, uid 0 and zone id -1.
    /// </summary>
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

/// <summary>
/// All state of this generator lives in these three public fields. seedArray is an array, so
/// copying the fields one by one leaves both objects sharing one array.
/// </summary>
public sealed class RandomGenerator
{
    [Tag(1, null, true)]
    public int inext;

    [Tag(2, null, true)]
    public int inextp;

    [Tag(3, null, true)]
    public int[] seedArray;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void init()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void init(int seed)
    {

    }
}

public struct Rect_s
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

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Rect_s(Vec2 position, Vec2 size)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Rect_s(BoundingBox2d_s box)
    {

    }

    public Vec2 Position
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }
}

public struct Vec3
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

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vec3(float x, float y)
    {

    }

    public Vec2 Xy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {

        }
    }

    public Vec2 Xz
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }
}

public struct Vec4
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

    }
}

public struct Zone_s
{
    [Tag(1, null, true)]
    public FixVec2[] pointArray;

    /// <summary>
    /// Only pointArray carries a Tag. Copying a Zone_s copies just the array references, so both
    /// copies share the same point and triangle arrays.
    /// </summary>
    public FixVec2[] _triangleArray;

    /// <summary>
    /// The defaults for segmentUid and segmentZoneId match the FixLineSegment2d_s constructor: 0
    /// and -1.
    /// </summary>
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
