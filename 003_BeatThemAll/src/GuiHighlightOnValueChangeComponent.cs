/*
 * Pairs data that names a GuiValueEnum value, a color, a fade length in frames and several flags
 * with an instance under tag 66. The instance keeps the last seen value and an int timer between
 * updates.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(66, "Highlight on value change")]
public sealed class GuiHighlightOnValueChangeData : GuiComponentData
{
    [Tag(1)]
    [Enum(true)]
    public GuiValueEnum value;
    [Tag(2)]
    [Tooltip("In frames")]
    public int fadeTimer;
    [Tag(3)]
    public Color_s color;
    [Tag(4)]
    public bool additive;
    [Tag(5)]
    public bool increaseOnly;
        
    [Tag(6)]
    [Tooltip("Setup your glow in the text FX and this will mask it always, unless it's changed")]
    public bool textFxUnmask = false;
}

[Tag(66)]
public sealed class GuiHighlightOnValueChangeInstance : GuiComponentInstanceBase<GuiHighlightOnValueChangeData>
{
    /// <summary>
    /// The last value is kept in two forms, a float and a string, alongside an int copy in
    /// previousValueForChangeCheck.
    /// </summary>
    private float lastValueF;
    private string lastValueS;

    private int timer = 0;
    private int previousValueForChangeCheck;
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override void internal_update(GuiHighlightOnValueChangeData a) { }
}
