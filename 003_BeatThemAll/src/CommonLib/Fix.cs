/*
 * Fixed-point arithmetic on a long raw value equal to the number times 65536, so maths in Fix uses
 * only integer operations and floats come in only at conversion. Addition and subtraction act on
 * the raw values directly. Multiplication shifts the raw product right by 16, and division shifts
 * the dividend left by 16 first. Int and float operands are converted to Fix before any operator
 * runs. The global alias makes fp another name for float throughout the project.
 */
global using fp = float;
using System;
namespace CommonLib;

/// <summary>
/// Deterministic fixed-point number: value holds the number scaled by fix.ONE (16 fractional bits).
/// Ints and floats convert to it implicitly; going back to float/int is explicit or through
/// FloatValue/ToInt.
/// </summary>
public struct Fix : IEquatable<Fix>, IComparable<Fix>
{
    /// <summary>
    /// With 16 fractional bits, the smallest step is 1/65536, about 0.0000153.
    /// </summary>
    public const int SHIFT = 16;

    [Tag(1, null, true)]
    public long value;

    /// <summary>Builds from the raw scaled value.</summary>
    public Fix(long raw) { value = raw; }

    /// <summary>
    /// Every int fits exactly, since 31 bits plus 16 stay inside a long: 3 becomes raw 196608.
    /// </summary>
    public Fix(int number) { value = (long)number << SHIFT; }

    /// <summary>
    /// Rounds in double to the nearest step: 0.1f gives raw 6554, which reads back as about
    /// 0.100006.
    /// </summary>
    public Fix(float number) { value = (long)System.Math.Round(number * (double)fix.ONE); }

    public Fix(double number) { value = (long)System.Math.Round(number * fix.ONE); }

    public static readonly Fix Zero = new Fix(0L);
    public static readonly Fix zero = Zero;
    public static readonly Fix FP0 = Zero;
    public static readonly Fix One = new Fix((long)fix.ONE);
    public static readonly Fix FP1 = One;
    public static readonly Fix _1 = One;
    public static readonly Fix _2 = new Fix(2);
    public static readonly Fix _4 = new Fix(4);
    public static readonly Fix _8 = new Fix(8);
    public static readonly Fix OneHalf = new Fix((long)fix.ONE / 2);
    public static readonly Fix minusOne = new Fix(-1);
    /// <summary>One frame at 60 frames per second.</summary>
    public static readonly Fix frameOne = new Fix((long)fix.ONE / 60);
    /// <summary>
    /// Raw int.MaxValue, so this is about 32768 as a number, not the largest value a Fix can hold.
    /// </summary>
    public static readonly Fix Infinity = new Fix((long)int.MaxValue);
    public static readonly Fix MinusInfinity = new Fix(-(long)int.MaxValue);
    /// <summary>
    /// These round to raw 983, 66 and 328, so each is only close to its name.
    /// </summary>
    public static readonly Fix point_zero_one_five = new Fix(0.015);
    public static readonly Fix point_zero_zero_one = new Fix(0.001);
    public static readonly Fix point_zero_zero_five = new Fix(0.005);
    public const int f__32_768 = 32768;

    /// <summary>
    /// This is the raw value cut to 32 bits, not the integer part: Fix 1 gives 65536.
    /// </summary>
    public int _i32 => (int)value;

    /// <summary>
    /// float stays exact only while the raw value is below 2^24 in magnitude, that is for numbers
    /// under 256.
    /// </summary>
    public float FloatValue => (float)value / fix.ONE;
    public float Value => FloatValue;
    public float ToFloat => FloatValue;
    public float ToNormalFloat => FloatValue;
    public double ToDouble() => (double)value / fix.ONE;
    public double dbl() => ToDouble();
    /// <summary>Integer part, rounded toward minus infinity.</summary>
    public int ToInt => (int)(value >> SHIFT);
    public int IntValue => ToInt;

    /// <summary>
    /// Zero counts as positive here.
    /// </summary>
    public bool IsPositive => value >= 0;
    public bool IsStriclyPositive => value > 0;
    public bool IsNegativeOrZero => value <= 0;
    public bool IsOneOrZero => value == 0 || value == fix.ONE;

    /// <summary>Adds amount in place; with clampToZero a result under zero becomes zero.</summary>
    public void Add(Fix amount, bool clampToZero)
    {
        // Changes this instance, so calling it on a copy, such as a property's result, leaves the
        // original alone. 0.25 plus -1 with clampToZero gives 0.
        value += amount.value;
        if (clampToZero && value < 0)
            value = 0;
    }

    public Fix Mul(float factor) => this * factor;
    public Fix Div(Fix divisor) => this / divisor;
    public Fix min(Fix other) => Min(this, other);

    public static Fix Abs(Fix a) => a.value < 0 ? new Fix(-a.value) : a;
    /// <summary>
    /// On a tie, both Max and Min return a.
    /// </summary>
    public static Fix Max(Fix a, Fix b) => a.value >= b.value ? a : b;
    public static Fix Min(Fix a, Fix b) => a.value <= b.value ? a : b;
    public static Fix FastSin(Fix angle) => FixTrig.sin(angle);
    /// <summary>
    /// Interpolates in float; amount is not clamped.
    /// </summary>
    public static Vec2 CrossFade(Vec2 from, Vec2 to, Fix amount) => from + (to - from) * amount.FloatValue;

    public static implicit operator Fix(int number) => new Fix(number);
    public static implicit operator Fix(float number) => new Fix(number);
    public static explicit operator Fix(double number) => new Fix(number);
    public static explicit operator float(Fix a) => a.FloatValue;
    /// <summary>
    /// The integer part floors, so (int)(Fix)(-1.5f) is -2, where (int)(-1.5f) is -1.
    /// </summary>
    public static explicit operator int(Fix a) => a.ToInt;
    /// <summary>
    /// The integer part wraps into a byte, so 300 becomes 44.
    /// </summary>
    public static explicit operator byte(Fix a) => (byte)a.ToInt;

    public static Fix operator -(Fix a) => new Fix(-a.value);
    public static Fix operator +(Fix a, Fix b) => new Fix(a.value + b.value);
    public static Fix operator +(Fix a, int b) => a + (Fix)b;
    public static Fix operator +(int a, Fix b) => (Fix)a + b;
    public static Fix operator +(Fix a, float b) => a + (Fix)b;
    public static Fix operator -(Fix a, Fix b) => new Fix(a.value - b.value);
    public static Fix operator -(Fix a, int b) => a - (Fix)b;
    public static Fix operator -(int a, Fix b) => (Fix)a - b;
    public static Fix operator -(Fix a, float b) => a - (Fix)b;
    /// <summary>
    /// 1.5 × 2 gives raw 98304 × 131072 &gt;&gt; 16 = 196608, which is 3. The raw product fits a
    /// long only while the true product stays under about 2^31, and the shift floors negative
    /// results.
    /// </summary>
    public static Fix operator *(Fix a, Fix b) => new Fix((a.value * b.value) >> SHIFT);
    public static Fix operator *(Fix a, int b) => a * (Fix)b;
    public static Fix operator *(int a, Fix b) => (Fix)a * b;
    public static Fix operator *(Fix a, float b) => a * (Fix)b;
    public static Fix operator *(float a, Fix b) => (Fix)a * b;
    public static Fix operator *(Fix a, double b) => a * (Fix)b;
    /// <summary>
    /// 1/3 gives (65536 &lt;&lt; 16) / 196608 = 21845, truncated toward zero. A zero divisor throws
    /// DivideByZeroException.
    /// </summary>
    public static Fix operator /(Fix a, Fix b) => new Fix((a.value << SHIFT) / b.value);
    public static Fix operator /(Fix a, int b) => a / (Fix)b;
    public static Fix operator /(int a, Fix b) => (Fix)a / b;
    public static Fix operator /(float a, Fix b) => (Fix)a / b;
    public static bool operator <(Fix a, Fix b) => a.value < b.value;
    public static bool operator <(Fix a, int b) => a < (Fix)b;
    /// <summary>
    /// The float is rounded to Fix first, so x &lt; 0.1f compares against about 0.100006.
    /// </summary>
    public static bool operator <(Fix a, float b) => a < (Fix)b;
    public static bool operator >(Fix a, Fix b) => a.value > b.value;
    public static bool operator >(Fix a, int b) => a > (Fix)b;
    public static bool operator >(Fix a, float b) => a > (Fix)b;
    public static bool operator <=(Fix a, Fix b) => a.value <= b.value;
    public static bool operator <=(Fix a, int b) => a <= (Fix)b;
    public static bool operator <=(Fix a, float b) => a <= (Fix)b;
    public static bool operator >=(Fix a, Fix b) => a.value >= b.value;
    public static bool operator >=(Fix a, int b) => a >= (Fix)b;
    public static bool operator >=(Fix a, float b) => a >= (Fix)b;
    public static bool operator ==(Fix a, Fix b) => a.value == b.value;
    public static bool operator ==(Fix a, int b) => a == (Fix)b;
    public static bool operator !=(Fix a, Fix b) => a.value != b.value;
    public static bool operator !=(Fix a, int b) => a != (Fix)b;

    /// <summary>
    /// Equals, GetHashCode and CompareTo all use the raw value, so they agree with the operators
    /// for keys and sorting.
    /// </summary>
    public bool Equals(Fix other) => value == other.value;
    public override bool Equals(object obj) => obj is Fix other && value == other.value;
    public override int GetHashCode() => value.GetHashCode();
    public int CompareTo(Fix other) => value.CompareTo(other.value);
    /// <summary>
    /// Invariant culture always writes '.' as the decimal point.
    /// </summary>
    public override string ToString() => ToDouble().ToString(System.Globalization.CultureInfo.InvariantCulture);
}

/// <summary>The raw fixed-point scale: a Fix of 1 holds ONE in its value.</summary>
public static class fix
{
    public const int ONE = 1 << Fix.SHIFT;
    /// <summary>
    /// Raw 512, which is 1/128 of ONE.
    /// </summary>
    public const int ONE_TWENTY_EIGHTH = ONE / 128;
}
