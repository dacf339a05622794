using System.Collections.Generic;

namespace BeatThemAll
{
    /// <summary>
    /// Localized strings of the current language, from the game's LocalizationData.
    /// </summary>
    public static class translator
    {
        public static LocalizationData localization;
        public static string language = "en";

        /// <summary>
        /// An id missing in the current language falls back to English, then to the id itself.
        /// </summary>
        public static string get_localized_string(string id)
        {
            if (id == null)
                return "";
            var table = localization?.textByIdByLanguage;
            if (table != null)
            {
                if (table.TryGetValue(language, out var texts) && texts.TryGetValue(id, out var text))
                    return text;
                if (table.TryGetValue("en", out texts) && texts.TryGetValue(id, out text))
                    return text;
            }
            return id;
        }

        /// <summary>
        /// Right-to-left languages.
        /// </summary>
        public static bool IsNotLTR => language == "ar" || language == "he";
    }
}
