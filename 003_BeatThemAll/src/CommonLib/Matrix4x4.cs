/*
 * Wraps MonoGame's Matrix so fixed-point values can build transforms: each factory turns Fix
 * arguments into float through FloatValue before calling the matching Matrix method, and products
 * and inverses pass straight through to Matrix.
 */
using Microsoft.Xna.Framework;
namespace CommonLib;

/// <summary>
/// 4x4 transform over MonoGame's Matrix (row vectors: a * b applies a, then b).
/// </summary>
public struct Matrix4x4
{
    public Matrix m;

    public Matrix4x4(Matrix m)
    {
        this.m = m;
    }

    public static readonly Matrix4x4 Identity = new Matrix4x4(Matrix.Identity);

    /// <summary>
    /// One factor on all three axes: Scale(2) doubles x, y and z.
    /// </summary>
    public static Matrix4x4 Scale(Fix scale) => new Matrix4x4(Matrix.CreateScale(scale.FloatValue));

    public static Matrix4x4 Translate(FixVec3 translation) => new Matrix4x4(Matrix.CreateTranslation(translation.x.FloatValue, translation.y.FloatValue, translation.z.FloatValue));

    /// <summary>The inverse of this translation/rotation/scale matrix.</summary>
    public Matrix4x4 TRS_inverted => new Matrix4x4(Matrix.Invert(m));

    /// <summary>
    /// Same order as Matrix's product: Translate(t) * Scale(s) moves first, then scales.
    /// </summary>
    public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) => new Matrix4x4(a.m * b.m);
}

public static class Mat4
{
    /// <summary>
    /// Bounds pass in Matrix.CreateOrthographicOffCenter's own order: left, right, bottom, top,
    /// near, far.
    /// </summary>
    public static Matrix4x4 CreateOrthographicOffCenter(Fix left, Fix right, Fix bottom, Fix top, Fix near, Fix far) =>
        new Matrix4x4(Matrix.CreateOrthographicOffCenter(left.FloatValue, right.FloatValue, bottom.FloatValue, top.FloatValue, near.FloatValue, far.FloatValue));

    /// <summary>Scale, then rotation, then translation.</summary>
    public static Matrix4x4 CreateFromTRS_correct(Vec3 translation, Quaternion rotation, float scale) =>
        new Matrix4x4(Matrix.CreateScale(scale) * Matrix.CreateFromQuaternion(rotation) * Matrix.CreateTranslation(translation.x, translation.y, translation.z));
}
