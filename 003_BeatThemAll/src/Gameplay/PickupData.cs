/*
 * Editable asset describing what a pickup grants (life, stars, score, a weapon, a feedback and a
 * function) and how its sprite sits on the ground; PickupInstance reads it through pickupDataRef.
 */
using CommonLib;
using BeatThemAll.MetaGame;

namespace BeatThemAll.Gameplay
{
    [ProtoRoot(false)]
    [EditableAsset("Pickup", "pickup_", "Objects")]
    public sealed class PickupData
    {
        public enum FoodTypeEnum
        {
            none=0,
            small=1,
            big=2
        }

        [Tag(1, "sprite", true)]
        public AssetRef_s<AnimatedSpriteData> spriteRef;

        /// <summary>
        /// Defaults to -1 on both axes, which common_update treats as negative or zero, so the
        /// ground sprite keeps its scale.
        /// </summary>
        [Tag(8, null, true)]
        public FixVec2 groundSize = new FixVec2(FixVec2.MinusOne);

        [Tag(2, "life gain", true)]
        public Fix lifeGain = Fix.zero;

        [Tag(6, null, true)]
        public int starGain = 0;

        [Tag(7, null, true)]
        public int scoreGain = 0;

        [Tag(3, null, true)]
        [CanBeNull]
        public WeaponData weapon = default(WeaponData);

        [Tag(4, null, true)]
        public AssetRef_s<FeedbackData> feedbackRef;

        [Tag(5, null, true)]
        public FunctionData function;

        [Tag(9, null, true)]
        public FoodTypeEnum foodType;

        /// <summary>
        /// -1, the default and the Drag minimum, lies outside both tooltip ranges.
        /// </summary>
        [Drag(1, 0, 0, 1, min = -1, max = 9)]
        [Tooltip("[0..5](enemy) [6..9](player) if it's a spawner for the free training mode")]
        [Tag(10, null, true)]
        public int trainingSpawnerIndex = -1;

        [Tag(11, null, true)]
        public bool dontFlipOnGround;

        [Tag(12, null, true)]
        public bool forcePickup;
    }
}
