/*
 * Holds a random selector's children, a loop flag and a deck of cards mode. Its instance keeps the
 * chosen child index and a deck of booleans.
 */
namespace BeatThemAll.Gameplay;

using System;
using System.Collections.Generic;
using CommonLib;

[Tag(5, "Random Selector")]
public sealed partial class BtRandomSelector : BtNodeData, IBtNodeDataChildren
{
    [Tag(1)] private BtNodeData[] childArray;
    [Tag(2)] public bool loop;
    [Tag(3)] [Tooltip("ignores weights and tokenMovePercentage")] public bool deckOfCards;
}

[Tag(5)]
public sealed partial class BtRandomSelectorInstance : BtNodeInstanceBaseWithChildren<BtRandomSelector, BtRandomSelectorInstance>
{
    [Tag(2)] public int childIndex;
    [Tag(3)] public bool[] deckArray;

    /// <summary>
    /// Thread static, so the list is shared by all instances on the same thread rather than owned
    /// by one instance.
    /// </summary>
    [ThreadStatic] private static List<int> indexList;
}
