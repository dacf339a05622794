using CommonLib;

// The members that the iOS serializer (StandaloneTypeModel.Retail.iOS.cs) writes on the cutscene
// data and that it lacked. A [Tag] carries the field number that writer uses where that number is
// free in the class; colours and vectors it writes one component per field stay untagged.
namespace BeatThemAll
{
    public sealed partial class GuiCutsceneData
    {
        public int Mode;
        public bool UseUnscaledtime;

        public sealed partial class CutsceneTrack
        {
            public TrackTypeEnum type;
            public Keyframe[] keyframes;
        }

        public abstract partial class Keyframe
        {
            public float transitionDt;
            public Offset vertexOffsets;

            public sealed partial class Offset
            {
                public Vec2 a;
                public Vec2 b;
                public Vec2 c;
                public Vec2 d;
            }

            public sealed partial class Color
            {
                public Color_s startColor;
                public Color_s endColor;
                [Tag(9)] public int type;
            }

            public sealed partial class Scale
            {
                public int method;
                [Tag(2)] public int axis;
                public Vec2 startScale;
                public Vec2 endScale;
                [Tag(7)] public bool centerWithRespectToThis;
                [Tag(8)] public float scaleUp;
                [Tag(9)] public float scaleDown;
            }

            public sealed partial class Cursor
            {
                public float cornerSize;
                [Tag(2)] public float edgeSize;
                [Tag(3)] public float unscaledEdgeSize;
                public Color_s color;
                [Tag(8)] public bool fade;
            }
        }
    }
}
