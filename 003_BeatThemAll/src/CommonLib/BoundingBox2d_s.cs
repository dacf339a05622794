/*
 * Axis-aligned 2D boxes stored as min and max corners, one in float and one in fixed point.
 * Neither constructor reorders its corners, so every query assumes min is at or below max on both
 * axes. Containment and intersection include the edges. ToFix and ToFloat convert between the two
 * forms. Scaling about the centre exists only on the float box; the fixed-point operators scale
 * about the origin.
 */
using System;
namespace CommonLib;

/// <summary>
/// Float 2D box given by its min and max corners (y grows upward: Bottom is min.y, Top is max.y).
/// </summary>
public struct BoundingBox2d_s
{
    [Tag(1, null, true)]
    public Vec2 min;

    [Tag(2, null, true)]
    public Vec2 max;

    /// <summary>
    /// With maxX below minX, Width comes out negative and contains is false for every point.
    /// </summary>
    public BoundingBox2d_s(float minX, float minY, float maxX, float maxY)
    {
        min = new Vec2(minX, minY);
        max = new Vec2(maxX, maxY);
    }

    /// <summary>
    /// Goes through FloatValue, so corners beyond 256 in magnitude can lose their low fixed-point
    /// bits in float.
    /// </summary>
    public BoundingBox2d_s(Fix minX, Fix minY, Fix maxX, Fix maxY) : this(minX.FloatValue, minY.FloatValue, maxX.FloatValue, maxY.FloatValue) { }

    public BoundingBox2d_s(Vec2 min, Vec2 max)
    {
        this.min = min;
        this.max = max;
    }

    public Vec2 origin => min;
    public Vec2 Vec2Min => min;
    public Vec2 Vec2Max => max;
    public float min_x => min.x;
    public float max_x => max.x;
    public float Bottom => min.y;
    public float Top => max.y;
    public float Width => max.x - min.x;
    public float Height => max.y - min.y;
    public Vec2 Size => max - min;
    /// <summary>
    /// A box that is flat on one axis has an area of zero.
    /// </summary>
    public float area => Width * Height;

    public bool contains(Vec2 point) => point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;

    /// <summary>
    /// Testing the two corners is enough because both boxes are axis-aligned.
    /// </summary>
    public bool contains(BoundingBox2d_s other) => contains(other.min) && contains(other.max);

    /// <summary>
    /// Touching counts as intersecting: x ranges 0..1 and 1..2 share x = 1, so the result is true.
    /// </summary>
    public bool intersects(BoundingBox2d_s other) => min.x <= other.max.x && other.min.x <= max.x && min.y <= other.max.y && other.min.y <= max.y;

    /// <summary>
    /// The size stays the same: (0,0)-(2,2) translated by (1,-1) becomes (1,-1)-(3,1).
    /// </summary>
    public BoundingBox2d_s Translated(float x, float y) => new BoundingBox2d_s(min + new Vec2(x, y), max + new Vec2(x, y));

    /// <summary>Scales the box about its center.</summary>
    public BoundingBox2d_s multiply(float factor)
    {
        var center = (min + max) * 0.5f;
        var half = Size * (0.5f * factor);
        // Box (0,0)-(2,4) with factor 2 has centre (1,2) and half-size (2,4), giving
        // (-1,-2)-(3,6). A negative factor swaps min and max.
        return new BoundingBox2d_s(center - half, center + half);
    }

    public FixBoundingBox2d_s ToFix() => new FixBoundingBox2d_s(min, max);

    /// <summary>Scales the box and converts it to fixed point.</summary>
    public static FixBoundingBox2d_s operator *(BoundingBox2d_s box, Fix scale) => box.ToFix() * scale;

}

/// <summary>
/// Fixed-point 2D box given by its min and max corners.
/// </summary>
public struct FixBoundingBox2d_s
{
    [Tag(1, null, true)]
    public FixVec2 min;

    [Tag(2, null, true)]
    public FixVec2 max;

    public FixBoundingBox2d_s(Fix minX, Fix minY, Fix maxX, Fix maxY)
    {
        min = new FixVec2(minX, minY);
        max = new FixVec2(maxX, maxY);
    }

    public FixBoundingBox2d_s(FixVec2 min, FixVec2 max)
    {
        this.min = min;
        this.max = max;
    }

    /// <summary>
    /// True only when the two corners coincide; a box of zero width but nonzero height is not
    /// empty.
    /// </summary>
    public bool empty => min == max;
    public Fix Width => max.x - min.x;
    public Fix Height => max.y - min.y;
    public FixVec2 Size => max - min;

    public bool contains(FixVec2 point) => point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;

    public BoundingBox2d_s ToFloat() => new BoundingBox2d_s(min.ToVec2(), max.ToVec2());

    /// <summary>
    /// Subtracts corner by corner, giving how far each corner moved rather than a geometric
    /// difference.
    /// </summary>
    public static FixBoundingBox2d_s operator -(FixBoundingBox2d_s a, FixBoundingBox2d_s b) => new FixBoundingBox2d_s(a.min - b.min, a.max - b.max);
    public static FixBoundingBox2d_s operator +(FixBoundingBox2d_s box, FixVec2 offset) => new FixBoundingBox2d_s(box.min + offset, box.max + offset);
    /// <summary>
    /// Scales about the origin, not the centre: (1,1)-(3,3) times (2,2) gives (2,2)-(6,6).
    /// </summary>
    public static FixBoundingBox2d_s operator *(FixBoundingBox2d_s box, FixVec2 scale) => new FixBoundingBox2d_s(box.min * scale, box.max * scale);
    public static FixBoundingBox2d_s operator *(FixBoundingBox2d_s box, Vec2 scale) => box * (FixVec2)scale;
    public static FixBoundingBox2d_s operator *(FixBoundingBox2d_s box, Fix scale) => new FixBoundingBox2d_s(box.min * scale, box.max * scale);
}
