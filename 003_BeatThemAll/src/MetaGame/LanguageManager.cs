using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The texts of the current language, by section and key. A missing text reads as its key.
    /// </summary>
    public static class LanguageManager
    {
        public static LocalizationData data;
        public static string language = "enUS";

        public static string GetText(string section, string key, params string[] args)
        {
            string text = find(section + "." + key) ?? key;
            for (int i = 0; i < args.Length; i++)
                text = text.Replace("{" + i + "}", args[i]);
            return text;
        }

        internal static string find(string id)
        {
            if (id != null && data?.textByIdByLanguage != null && data.textByIdByLanguage.TryGetValue(id, out var textByLanguage) && textByLanguage.TryGetValue(language, out var text))
                return text;
            return null;
        }
    }

    public static class StringUtl
    {
        /// <summary>
        /// The text of a string id, or the id itself when it has none.
        /// </summary>
        public static string getStringEx(string id) => LanguageManager.find(id) ?? id;
    }

    public static class Localization
    {
        public class ID
        {
            public int section;
            public int index;
        }
    }

    public sealed class DefaultID : Localization.ID
    {
        public DefaultID(int section, int index)
        {
            this.section = section;
            this.index = index;
        }
    }

    public sealed class LocalizedString
    {
        public string value;
    }

    /// <summary>
    /// Named content properties (the game title ...).
    /// </summary>
    public static class content_manager
    {
        public sealed class Properties
        {
            public T Get<T>(string key, Localization.ID id) where T : class
            {
                if (typeof(T) == typeof(LocalizedString))
                    return new LocalizedString { value = LanguageManager.GetText("Properties", key) } as T;
                return null;
            }
        }

        static readonly Properties properties = new Properties();

        public static Properties GetProperties() => properties;
    }

    public struct Resolution
    {
        public int horizontal;
        public int vertical;
    }

    public static class ResolutionManager
    {
        /// <summary>
        /// The back buffer size of the game window (1280x720 before it exists).
        /// </summary>
        public static Resolution GetCurrent()
        {
            var device = BeatThemAllGame.instance?.GraphicsDevice;
            if (device == null)
                return new Resolution { horizontal = 1280, vertical = 720 };
            return new Resolution { horizontal = device.PresentationParameters.BackBufferWidth, vertical = device.PresentationParameters.BackBufferHeight };
        }
    }

    public static class ColorManager
    {
        public static readonly Microsoft.Xna.Framework.Color TextBlueLight = new Microsoft.Xna.Framework.Color(120, 190, 255);
    }
}
