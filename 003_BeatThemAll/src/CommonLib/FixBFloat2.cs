/*
 * Pairs two Fix values in a struct whose ==, Equals and hash all compare X and Y together, so two
 * pairs are equal only when both ends match exactly.
 */
using System;
namespace CommonLib;

/// <summary>A pair of Fix values (a range X..Y).</summary>
public struct FixBFloat2 : IEquatable<FixBFloat2>
{
    public Fix X;

    public Fix Y;

    public static bool operator ==(FixBFloat2 a, FixBFloat2 b) => a.X == b.X && a.Y == b.Y;
    public static bool operator !=(FixBFloat2 a, FixBFloat2 b) => !(a == b);

    public bool Equals(FixBFloat2 other) => this == other;
    public override bool Equals(object obj) => obj is FixBFloat2 other && this == other;
    public override int GetHashCode() => HashCode.Combine(X, Y);
}
