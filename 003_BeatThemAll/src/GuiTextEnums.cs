/*
 * Declares the horizontal and vertical text alignments, the two ways a button face can show, and
 * string ids whose values spell their own constant names.
 */
namespace BeatThemAll
{
    /// <summary>
    /// Members take 0, 1 and 2 in order, so center is 1 in both alignment enums, and reordering
    /// them changes those numbers.
    /// </summary>
    public enum TextAlignEnum
    {
        left,
        center,
        right,
    }

    public enum TextVAlignEnum
    {
        top,
        center,
        bottom,
    }

    /// <summary>
    /// How a button face shows its action.
    /// </summary>
    public enum ButtonFaceType
    {
        button,
        icon,
    }

    /// <summary>
    /// Localization ids of the score pop-ups.
    /// </summary>
    public static class TextsDefinition
    {
        /// <summary>
        /// Each value repeats its constant's name exactly.
        /// </summary>
        public const string NEW_LIFE_IN_1 = "NEW_LIFE_IN_1";
        public const string NEW_LIFE_IN_2 = "NEW_LIFE_IN_2";
        public const string NEW_LIFE_IN_3 = "NEW_LIFE_IN_3";
        public const string NEW_LIFE_IN_4 = "NEW_LIFE_IN_4";
        public const string PLUS_10000 = "PLUS_10000";
        public const string PLUS_25000 = "PLUS_25000";
        public const string PLUS_50000 = "PLUS_50000";
        public const string PLUS_100000 = "PLUS_100000";
        public const string PLUS_200000 = "PLUS_200000";
    }
}
