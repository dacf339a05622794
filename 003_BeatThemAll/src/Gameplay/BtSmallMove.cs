/*
 * Stores the settings for a short AI move: speed, duration, distance bounds to the target, a
 * direction mode and whether attacking is allowed. The instance keeps a timer, the chosen
 * direction and a collision frame count.
 */
namespace BeatThemAll.Gameplay;

using System;
using System.Collections.Generic;
using CommonLib;

[Tag(16, "small move")]
public sealed partial class BtSmallMove : BtNodeData
{
    [Tag(1, "speed factor")] public Fix speedFactor;
    [Tag(2)] public int duration;

    [Tag(3, "max distance")]
    [Tooltip("Si l'ia est plus loin que cette distance de son target, \nelle ira toujours vers son target horizontalement.\nOn peut la mettre a 0 pour que l'ia aille toujours vers son target.\nN'a d'influence que si la direction est random.")]
    public Fix maxDistanceFromTarget;

    [Tooltip("Si l'ia est plus pres que cette distance de son target, \nelle s'eloignera toujours de son target horizontalement.\nN'a d'influence que si la direction est random.")]
    [Tag(5)]
    public Fix minDistanceFromTarget;

    [Tag(4)] public MoveDirEnum direction;
    [Tag(6)] public bool canAttack;

    public enum MoveDirEnum
    {
        random,
        left,
        right,
        down,
        up,
        towardTarget,
        awayFromTarget,
        randomAwayFromTargetLine,
        towardTargetLine,
    }
}

[Tag(16)]
public sealed partial class BtSmallMoveInstance : BtNodeInstanceBase<BtSmallMove, BtSmallMoveInstance>
{
    [Tag(1)] public int timer;
    [Tag(2)] public FixVec2 direction;
    [Tag(3)] public int collisionFrames;

    /// <summary>
    /// These scratch lists are thread static, so every instance on a thread reuses the same two
    /// lists. Their contents must not be relied on between calls.
    /// </summary>
    [ThreadStatic] private static List<FixVec2> priorityDirectionList;
    [ThreadStatic] private static List<FixVec2> directionList;
}
