/*
 * Describes a GUI font asset that is either a bitmap sprite font or a set of TTF fonts chosen by
 * language. IsBitmap and SpriteFont both test the sprite font reference, so setting that reference
 * selects the bitmap path. Otherwise LocalFont looks up the entry for the translator's current
 * language, and CurrentFontSize uses that entry's point size when it is positive and falls back to
 * DefaultFontSize.
 */
using CommonLib;
using CommonLib.platform;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Framework.Utilities;
using System;
using System.Diagnostics;

namespace BeatThemAll
{
    [EditableAsset("Meta Font", "Fnt", "GUI/Fonts")]
    [ProtoRoot]
    public sealed partial class MetaFont
    {
        public sealed partial class LocalFont_s
        {
            [Tag(1)]
            [Tooltip("All the language codes for the given font. E.g. 'jp|ko|zs|zt' for all aisan fonts.\nLeave empty for the fallback font.")]
            public string languageCodes;

            [Tag(2)]
            [Tooltip("Relative path to your *.ttf")]
            public string ttfPath;

            [Tag(3)]
            public float ttfPointSize;

            [Tag(4)]
            [Tooltip("For when a font file has many styles. Usually 0.")]
            public int subFontIndex;
        }

        [Tag(1)][Tooltip("Leave empty to use a TTF font.")] public AssetRef_s<SpriteFontProxy> spritefont;
        [Tag(7)]
        public LocalFont_s[] fontArray;

        public bool IsBitmap
        {
            get
            {
                return spritefont.IsNotNull;
            }
        }

        public SpriteFont SpriteFont
        {
            get
            {
                // The result is null either when no sprite font is referenced or, through the ?.
                // operator, when the reference's value is null.
                return spritefont.IsNotNull ? spritefont.value?.SpriteFont : null;
            }
        }

        public float CurrentFontSize
        {
            get
            {
                // A point size of zero or less counts as unset: an entry with 0 gives
                // DefaultFontSize and one with 18 gives 18. LocalFont is read up to three times
                // here, and each read runs a fresh lookup.
                return LocalFont != null && LocalFont.ttfPointSize > 0 ? LocalFont.ttfPointSize : DefaultFontSize;
            }
        }

        public LocalFont_s LocalFont
        {
            get
            {
                // This is recomputed on every read from translator.language, so it follows the
                // current language without reloading the font.
                return find_local_font(translator.language);
            }
        }

        public FontDefinition_s FontDef
        {
            get
            {
                var msg = "This functionality hasn't been ported from MX3, and shows an architectural flaw in the game engine.\nBitmap fonts don't belong on the backend level.";
                System.Diagnostics.Debug.Assert(false, msg);
                throw new NotImplementedException(msg);
            }
        }
    }
}
