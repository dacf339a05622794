/*
 * Pairs a player id and a sprite flag with an instance under tag 54 that holds a table of
 * fractions plus current and target positions.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(54, "Set position with player count")]
public sealed class GuiSetPositionWithPlayerCountData : GuiComponentData
{
    [Tag(2)]
    public int playerId;
    [Tag(3)]
    public bool isPlayerAnimatedSprite;
}

[Tag(54)]
public sealed class GuiSetPositionWithPlayerCountInstance : GuiComponentInstanceBase<GuiSetPositionWithPlayerCountData>
{
    /// <summary>
    /// Row k lists k + 1 fractions, symmetric about 0.5: row 2 gives 0.22, 0.5 and 0.78, and index
    /// 4 or above is out of range.
    /// </summary>
    private readonly float[][] positionArray = new float[4][]
    {
        new float[1] { 0.50f },
        new float[2] { 0.34f, 0.66f },
        new float[3] { 0.22f, 0.5f, 0.78f },
        new float[4] { 0.12f, 0.36f, 0.64f, 0.88f }
    }; 
    
    private float currentPosition;
    private float targetPosition;
    

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiSetPositionWithPlayerCountData a) { }
}
