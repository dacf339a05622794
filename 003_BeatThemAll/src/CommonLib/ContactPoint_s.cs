namespace CommonLib;

/// <summary>A point where two bodies touched, with the surface normal there.</summary>
public struct ContactPoint_s
{
    [Tag(1, null, true)]
    public FixVec3 Position;

    [Tag(2, null, true)]
    public FixVec3 Normal;
}
