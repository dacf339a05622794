/*
 * Pairs a large data class with an instance under tag 63. The data covers a base, value and
 * multiplier, a cap, a change bump, vibration and combo options. The instance keeps the last
 * value, a float timer, a vibration step and a blink timer across updates.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(63, "Scale with value")]
public sealed partial class GuiScaleWithValueData : GuiComponentData
{
    [Tag(1)]
    [Tooltip("BASE + value * multiplier")]
    public float baseValue;
    [Tag(2)]
    [Tooltip("base + VALUE * multiplier")]
    public GuiValueEnum value;
    [Tag(3)]
    [Tooltip("base + value * MULTIPLIER")]
    public float multiplier;
    /// <summary>
    /// Tag 11 is declared among the lower tags, so tag numbers do not follow field order.
    /// </summary>
    [Tag(11)]
    [Tooltip("combo stuff is anything below")]
    public bool ignoreComboStuff = false;
    [Tag(4)]
    public float maxValue;

    [Tag(7)]
    [Tooltip("so we can scale down the combo in multiplayer")]
    public float maxValueFactorIn3P4P = 1.0f;
    
    [Tag(5)]
    public float onChangeAddedFactor = 0.0f;
    [Tag(6)]
    [Tooltip("In frames")]
    public float onChangeTimer = 0;

    [Tag(8)]
    [Tooltip("for combos, based on the combo level")]
    public float vibrationFactor = 0;
    [Tag(9)]
    [Tooltip("based on the combo levels, bump when changing level")]
    public float levelScaleUp = 0;

    [Tag(10)]
    [Tooltip("With zoom out effects and other stuff")]
    public bool isComboResult = false;


}
    
    
[Tag(63)]
public sealed class GuiScaleWithValueInstance : GuiComponentInstanceBase<GuiScaleWithValueData>
{
    private float lastValue = 0;
    private float timer = 0;
    /// <summary>
    /// Starts at -1, unlike the other fields here, which start at 0.
    /// </summary>
    private int vibrationStep = -1;

    private int blinkTimer = 0;
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiScaleWithValueData a) { }
}
