/*
 * Holds the criteria a decor element can be checked against: a required state step, a tag name
 * with its allowed values, and a reverse flag, with no logic of its own.
 */
using CommonLib;
using System.Runtime.CompilerServices;
namespace BeatThemAll.Gameplay;

public sealed class DecorCondition
{
    [Tag(1), Tooltip("If not -1, the current \"decor state step\" must be equal to step.")]
    public int step = -1;

    [Tag(2), Tooltip("If not empty, the tag must be equal to one of the tagValues.")]
    public string tagName = "";

    [Tag(3)] public string tagValues = "";
    [Tag(4)] public bool reverse = false;

    /// <summary>
    /// Unlike the fields above, this array carries no Tag attribute.
    /// </summary>
    public string[]? _tagValueArray;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DecorCondition()
    {
    }
}
