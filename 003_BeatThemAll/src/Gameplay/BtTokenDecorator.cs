/*
 * Wraps children with an AiTokenEnum value. The instance under tag 17 has no state of its own.
 */
namespace BeatThemAll.Gameplay;

using CommonLib;

[Tag(17)]
public sealed partial class BtTokenDecorator : BtNodeData, IBtNodeDataChildren
{
    [Tag(1)] private BtNodeData[] childArray;
    [Tag(2)] public AiTokenEnum token;
}

[Tag(17)]
public sealed partial class BtTokenDecoratorInstance : BtNodeInstanceBaseWithChildren<BtTokenDecorator, BtTokenDecoratorInstance>
{
}
