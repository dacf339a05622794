/*
 * Holds the tuning for a GUI element that shows score-related messages, along with its per-node
 * state: a queue of Message_s entries and tables that map amounts to text constants. The data and
 * instance classes share tag 76. Besides internal_update, the instance overrides internal_draw,
 * which also receives a GuiNodeInstance.DrawingContext_s.
 */
using System.Collections.Generic;
using CommonLib;
using System.Runtime.CompilerServices;

namespace BeatThemAll;

[Tag(76, "set added score")]
public sealed partial class GuiAddedScoreData : GuiComponentData
{
    [Tag(1)]
    [Tooltip("in seconds")]
    public float displayDuration;
    /// <summary>
    /// Per its tooltip this is a fraction of displayDuration, so 2 seconds with 0.75 would mean 1.5
    /// seconds.
    /// </summary>
    [Tag(6)]
    [Tooltip("When we hide the last message todisplay the next one,\nas fraction ofthe whole display time")]
    public float cutoffTime;
        
    [Tag(2)]
    public Vec2 offset;
    [Tag(3)]
    public float acceleration;

    [Tag(4)]
    public float extraScale;
    [Tag(5)]
    [Tooltip("in seconds")]
    public float scaleDuration;

    [Tag(7)]
    [Tooltip("in seconds. When there'S text to read.")]
    public float extraTimeForText = 0;

    [Tag(8)]
    public Color_s newLifeColor;
    [Tag(9)]
    public Color_s newStarColor;

}

[Tag(76)]
public sealed class GuiAddedScoreInstance : GuiComponentInstanceBase<GuiAddedScoreData>
{
    /// <summary>
    /// Capacity 20 is only the starting size, and the list grows past it when more are added.
    /// </summary>
    private List<Message_s> messageQueue = new(20);
    private Dictionary<int, string> newLifeInByAmount = new()
    {
        { 1, TextsDefinition.NEW_LIFE_IN_1 },
        { 2, TextsDefinition.NEW_LIFE_IN_2 },
        { 3, TextsDefinition.NEW_LIFE_IN_3 },
        { 4, TextsDefinition.NEW_LIFE_IN_4 }
    };
    /// <summary>
    /// Only these five amounts have texts, so 15000, for example, has no entry; newLifeInByAmount
    /// likewise covers just 1 to 4.
    /// </summary>
    private Dictionary<int, string> plusByAmount = new()
    {
        { 10000, TextsDefinition.PLUS_10000 },
        { 25000, TextsDefinition.PLUS_25000 },
        { 50000, TextsDefinition.PLUS_50000 },
        { 100000, TextsDefinition.PLUS_100000 },
        { 200000, TextsDefinition.PLUS_200000 }
    };
    private float displayTime;

    private Message_s _msg;
    private Vec2 _position;
        
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_draw(GuiAddedScoreData a, GuiNodeInstance.DrawingContext_s b) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiAddedScoreData a) { }
        
    
    private struct Message_s
    {
        public int amount;
        public ReasonEnum reason;

        public int comboLevel;
    }
    private enum ReasonEnum
    {
        /// <summary>
        /// As the first member, pickup is 0, so a default Message_s has reason pickup.
        /// </summary>
        pickup,
        combo,
            
        newLife,
        newLifeIn
    }
}
