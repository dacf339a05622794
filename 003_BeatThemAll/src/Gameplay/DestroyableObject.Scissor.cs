using CommonLib;

namespace BeatThemAll.Gameplay;

public sealed partial class DestroyableObjectInstance
{
    /// <summary>Accumulated shifts of the drawing rectangle's left, right, up and down edges.</summary>
    Fix leftOffset, rightOffset, upOffset, downOffset;
}
