/*
 * Turns a name into a uint key: from_string folds in each character, and all equality members
 * compare that uint alone.
 */
namespace CommonLib;

/// <summary>
/// 32-bit FNV-1a hash of a name, used as a key for animation lookups.
/// </summary>
public readonly struct Hash : System.IEquatable<Hash>
{
    public readonly uint value;

    public Hash(uint value)
    {
        this.value = value;
    }

    public static Hash from_string(string name)
    {
        uint h = 2166136261;
        // A null name hashes like an empty one and returns the starting value unchanged.
        foreach (char c in name ?? "")
        {
            // Each UTF-16 char is XORed in whole rather than byte by byte; the multiply wraps
            // modulo 2^32 in an unchecked context.
            h ^= c;
            h *= 16777619;
        }
        return new Hash(h);
    }

    public bool Equals(Hash other) => value == other.value;
    public override bool Equals(object obj) => obj is Hash other && Equals(other);
    public override int GetHashCode() => (int)value;
    public static bool operator ==(Hash a, Hash b) => a.value == b.value;
    public static bool operator !=(Hash a, Hash b) => a.value != b.value;
}
