namespace CommonLib;

public partial struct FixBoundingBox3d_s
{
    static FixBoundingBox3d_s()
    {
        zero = new FixBoundingBox3d_s(FixVec3.zero, FixVec3.zero);
        invalidInfinite = new FixBoundingBox3d_s(new FixVec3(Fix.Infinity, Fix.Infinity, Fix.Infinity), new FixVec3(Fix.MinusInfinity, Fix.MinusInfinity, Fix.MinusInfinity));
    }

    public FixBoundingBox3d_s(Fix minX, Fix minY, Fix minZ, Fix maxX, Fix maxY, Fix maxZ)
        : this(new FixVec3(minX, minY, minZ), new FixVec3(maxX, maxY, maxZ)) { }

    /// <summary>A box of the given width and height with its min corner at (x, y, z).</summary>
    public FixBoundingBox3d_s(Fix width, Fix height, Fix x, Fix y, Fix z)
        : this(new FixVec3(x, y, z), new FixVec3(x + width, y + height, z)) { }

    /// <summary>An empty box at the point (x, y, z).</summary>
    public FixBoundingBox3d_s(Fix x, Fix y, Fix z)
        : this(new FixVec3(x, y, z), new FixVec3(x, y, z)) { }

    public FixVec3 Min { get => min; set => min = value; }

    public FixVec3 Max { get => max; set => max = value; }
}

public partial struct FixEllipse_s
{
    public FixEllipse_s(Fix x, Fix y, Fix radiusX, Fix radiusY)
        : this(new FixVec2(x, y), new FixVec2(radiusX, radiusY)) { }
}
