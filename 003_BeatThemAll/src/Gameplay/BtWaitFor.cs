/*
 * Holds settings for a waiting node with two exit conditions: an enemy within distanceX and
 * distanceZ, or a phase equal to phase. It also holds a move name, and its instance keeps no
 * state.
 */
namespace BeatThemAll.Gameplay;

using CommonLib;

[Tag(22, "wait for")]
[YamlPreviousName(new[] { "BtWaitForAggroRange" })]
public sealed partial class BtWaitFor : BtNodeData
{
    [Tag(1, "move name")] public string moveName;
    [Tag(4)] public ConditionEnum exitCondition;
    [Tag(2)] public Fix distanceX;
    [Tag(3)] public Fix distanceZ;
    [Tag(5)] public int phase;

    public enum ConditionEnum
    {
        enemyInRange,
        phaseEquals,
    }
}

[Tag(22)]
public sealed partial class BtWaitForInstance : BtNodeInstanceBase<BtWaitFor, BtWaitForInstance>
{
}
