using CommonLib;

// The members that the serializer (StandaloneTypeModel.cs) writes on a font and that it lacked. A
// [Tag] carries the field number that writer uses where that number is free in the class.
namespace BeatThemAll
{
    public sealed partial class MetaFont
    {
        public int CharWide;
        [Tag(2)] public int CharHeight;
        [Tag(3)] public double CharWide_m;
        [Tag(4)] public double LocalCharWide_m;
        [Tag(5)] public double CharHeight_m;
        [Tag(6)] public double LocalCharHeight_m;
        public SpriteFontProxy[] Fonts;

        public sealed partial class LocalFont_s
        {
            public int CharWide;
            public int CharHeight;
            public double CharWide_m;
            public double CharHeight_m;
        }
    }
}
