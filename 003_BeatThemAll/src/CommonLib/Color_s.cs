/*
 * RGBA colour with float channels, which converts to the XNA Color, either straight or with alpha
 * premultiplied. It also supports tinting by channel-wise multiply and linear interpolation.
 * Equality compares the channels exactly.
 */
using System;
using Microsoft.Xna.Framework;
namespace CommonLib;

/// <summary>
/// Colour with float channels in 0..1 (the byte constructor divides by 255).
/// </summary>
public struct Color_s : IEquatable<Color_s>
{
    [Tag(1, null, true)]
    public float r;

    [Tag(2, null, true)]
    public float g;

    [Tag(3, null, true)]
    public float b;

    [Tag(4, null, true)]
    public float a;

    public static readonly Color_s white = new Color_s(1f, 1f, 1f, 1f);
    public static readonly Color_s White = white;
    public static readonly Color_s zero = new Color_s(0f, 0f, 0f, 0f);
    public static readonly Color_s black0 = zero;
    public static readonly Color_s red = new Color_s(1f, 0f, 0f, 1f);
    public static readonly Color_s green = new Color_s(0f, 1f, 0f, 1f);
    /// <summary>
    /// The int literals fit in byte, so this uses the byte constructor, and 135 becomes about
    /// 0.529.
    /// </summary>
    public static readonly Color_s skyBlue = new Color_s(135, 206, 235, 255);

    public Color_s(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    /// <summary>
    /// Each byte maps linearly, so 255 gives 1 and 128 gives about 0.502.
    /// </summary>
    public Color_s(byte r, byte g, byte b, byte a) : this(r / 255f, g / 255f, b / 255f, a / 255f) { }

    /// <summary>A grey of the given level with the given alpha.</summary>
    public Color_s(float grey, float alpha) : this(grey, grey, grey, alpha) { }

    /// <summary>From a packed 0xRRGGBBAA value.</summary>
    public Color_s(int rgba) : this((byte)(rgba >> 24), (byte)(rgba >> 16), (byte)(rgba >> 8), (byte)rgba) { }

    /// <summary>
    /// Vector-style names for the same four channels, so x writes r.
    /// </summary>
    public float x { get => r; set => r = value; }
    public float y { get => g; set => g = value; }
    public float z { get => b; set => b = value; }
    public float w { get => a; set => a = value; }

    /// <summary>
    /// Alpha is copied as is; the colour channels are not multiplied by it.
    /// </summary>
    public Color ToColor() => new Color(r, g, b, a);

    /// <summary>
    /// Multiplies each colour channel by alpha for premultiplied blending: (1, 0.5, 0, 0.5) becomes
    /// (0.5, 0.25, 0, 0.5).
    /// </summary>
    public Color to_Color_premultiplied() => new Color(r * a, g * a, b * a, a);

    /// <summary>
    /// amount is not clamped: 0 gives from, 1 gives to, and 2 extrapolates past to.
    /// </summary>
    public static Color_s Lerp(Color_s from, Color_s to, float amount) => new Color_s(
        from.r + (to.r - from.r) * amount, from.g + (to.g - from.g) * amount,
        from.b + (to.b - from.b) * amount, from.a + (to.a - from.a) * amount);

    public static implicit operator Color(Color_s c) => c.ToColor();

    /// <summary>
    /// Tints channel by channel, alpha included; white leaves a colour unchanged.
    /// </summary>
    public static Color_s operator *(Color_s c1, Color_s c2) => new Color_s(c1.r * c2.r, c1.g * c2.g, c1.b * c2.b, c1.a * c2.a);
    /// <summary>
    /// Exact float comparison, so colours that differ only by rounding are unequal.
    /// </summary>
    public static bool operator ==(Color_s c1, Color_s c2) => c1.r == c2.r && c1.g == c2.g && c1.b == c2.b && c1.a == c2.a;
    public static bool operator !=(Color_s c1, Color_s c2) => !(c1 == c2);

    public bool Equals(Color_s other) => this == other;
    public override bool Equals(object obj) => obj is Color_s other && this == other;
    public override int GetHashCode() => HashCode.Combine(r, g, b, a);
}
