using CommonLib;
using Microsoft.Xna.Framework.Graphics;

namespace BeatThemAll
{
    public sealed partial class MetaFont
    {
        public const float DefaultFontSize = 16f;

        /// <summary>
        /// The scales of the predefined sprite fonts (GetSpriteFont) and of this font's text.
        /// </summary>
        public Vec2 scale1x = new Vec2(1f, 1f);
        public Vec2 scale9x = new Vec2(9f, 9f);
        public float textScale = 1f;
        public float initScale = 1f;
        /// <summary>
        /// Set on the font of the main texts, whose inline glyphs are smaller.
        /// </summary>
        public bool mainTexts;

        FontData _fontData;

        public bool isNotLTR => translator.IsNotLTR;

        /// <summary>
        /// The measuring font: the sprite font, or, while its art is missing, a blank placeholder
        /// of CurrentFontSize.
        /// </summary>
        public FontData fontData => _fontData ??= new FontData(load_sprite_font(), CurrentFontSize);

        public static AssetRef_s<MetaFont> GetSpriteFont(Vec2 scale) => StaticData.predefinedSpritefonts.currentSpriteFont;

        SpriteFont load_sprite_font()
        {
            try
            {
                return IsBitmap ? SpriteFont : null;
            }
            catch (System.IO.IOException)
            {
                return null;
            }
        }

        /// <summary>
        /// The entry listing the language, else the fallback (no language codes).
        /// </summary>
        LocalFont_s find_local_font(string language)
        {
            LocalFont_s fallback = null;
            if (fontArray != null)
                foreach (var font in fontArray)
                {
                    if (string.IsNullOrEmpty(font.languageCodes))
                        fallback = font;
                    else if (System.Array.IndexOf(font.languageCodes.Split('|'), language) >= 0)
                        return font;
                }
            return fallback;
        }

        public sealed class FontData
        {
            readonly SpriteFont spriteFont;
            /// <summary>
            /// Placeholder glyphs are blank boxes half as wide as the line is high.
            /// </summary>
            readonly float lineHeight;

            public FontData(SpriteFont spriteFont, float size)
            {
                this.spriteFont = spriteFont;
                lineHeight = size;
            }

            public SpriteFont SpriteFont => spriteFont;

            public Vec2 Measure(string text)
            {
                if (spriteFont != null)
                {
                    var size = spriteFont.MeasureString(text);
                    return new Vec2(size.X, size.Y);
                }
                var lines = text.Split('\n');
                var longest = 0;
                foreach (var line in lines)
                    if (line.Length > longest)
                        longest = line.Length;
                return new Vec2(longest * lineHeight / 2f, lines.Length * lineHeight);
            }

            /// <summary>
            /// The width of one glyph, with the font's spacing when asked.
            /// </summary>
            public float Measure(char c, bool withSpacing)
            {
                if (spriteFont == null)
                    return lineHeight / 2f;
                return spriteFont.MeasureString(c.ToString()).X + (withSpacing ? spriteFont.Spacing : 0f);
            }
        }
    }
}
