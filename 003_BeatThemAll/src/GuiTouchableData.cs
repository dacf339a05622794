/*
 * Holds data only, under tag 95: a touch style, a MetaGame action, an area scale defaulting to 1.0
 * and a hold flag defaulting to true.
 */
using System;
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll;

[Tag(95, "Touchable")]
public sealed class GuiTouchableData : GuiComponentData
{
    [Tag(1)]
    [Enum(true)]
    public GuiTouchableEnum touchableStyle;
    
    [Tag(2)]
    public MetaGame.ActionEnum touchableAction;

    [Tag(3)]
    public float scaleTouchableArea = 1.0f;
    [Tag(4)]
    public bool canHold = true;

    public enum GuiTouchableEnum
    {
        MenuEntry,
        /// <summary>
        /// Kept in place though marked Obsolete, so later members keep their numbers: MenuEntryLeft
        /// stays 2 and Action stays 5.
        /// </summary>
        [Obsolete] MenuEntryImageSpinner,
        MenuEntryLeft,
        MenuEntryRight,
        MoveEntry,
        Action,
    }
}
