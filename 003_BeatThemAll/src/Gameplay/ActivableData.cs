/*
 * Describes an activatable level object as editable asset data: its sprite, activation type and
 * box, collision zone and deactivation timer. It also holds an optional spawn condition, a
 * callback for when it becomes activated, a feedback for the character that activated it, and
 * flags for what is destroyed on activation.
 */
using CommonLib;

namespace BeatThemAll.Gameplay;

[ProtoRoot]
[EditableAsset("Activable", prefix:"activable_", defaultFolder:"Objects")]
public sealed class ActivableData
{
    [Tag(1)] public AssetRef_s<AnimatedSpriteData> sprite;
    [Tag(2)] public ActivationTypeEnum activationType;
    [Tag(3)] public FixBoundingBox2d_s activationBox;
    [Tag(4)] public Zone_s collisionZone;
    [Tag(5), Tooltip("If -1, never deactivates after being activated.\nIf not -1, the object will be deactivated after not being activated for deactivateTimerDuration.")] public int deactivateTimerDuration;
    [Tag(6), CanBeNull, Tooltip("If null, spawn anyway.")] public FunctionData spawnAtLevelStartCondition;
    [Tag(7)] public bool destroyOnActivation;
    [Tag(9)] public bool destroyActivablesWithTheSameDataOnActivation;

    [Tag(10, "feedback to apply on the character that activated")] public AssetRef_s<FeedbackData> feedbackToApplyOnTheCharacterThatJustActivated;
    [Tag(11)] public bool isSurvivalPortal;
    /// <summary>
    /// Tag numbers do not follow declaration order: this field carries 8 although it is declared
    /// after the fields tagged 10 and 11.
    /// </summary>
    [Tag(8), CanBeNull, Tooltip("Called when going from deactivated to activated.")] public FunctionData onJustActivated;

    [Tag(12)] public Fix overrideHalfDepth;
}
