using Microsoft.Xna.Framework;
namespace CommonLib;

/// <summary>Conversions from MonoGame types that the game calls as members.</summary>
public static class XnaExtensions
{
    public static Color_s to_Color_s(this Color c) => new Color_s(c.R, c.G, c.B, c.A);

    public static Vec2 to_vec2(this Vector3 v) => new Vec2(v.X, v.Y);
}
