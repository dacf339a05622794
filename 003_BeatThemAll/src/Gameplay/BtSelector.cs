/*
 * Holds a selector's children and loop flag. Its instance tracks the current child id.
 */
namespace BeatThemAll.Gameplay;

using CommonLib;

[Tag(10, "Selector")]
public sealed partial class BtSelector : BtNodeData, IBtNodeDataChildren
{
    [Tag(1)] private BtNodeData[] childArray;
    [Tag(2)] public bool loop;
}

[Tag(10)]
public sealed partial class BtSelectorInstance : BtNodeInstanceBaseWithChildren<BtSelector, BtSelectorInstance>
{
    [Tag(2)] public int childId;
}
