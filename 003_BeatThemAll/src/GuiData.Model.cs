/*
 * Gives each listed GUI class extra public fields and nothing else: no methods, no constructors,
 * and just one field initializer. Every other field starts at its type's default: null for
 * strings, arrays and lists, and zero or false for numbers and flags. Tag numbers are set class by
 * class, so the same number, such as 3 or 10, comes back in unrelated classes. Nested classes such
 * as GuiTextData.TextFx and GuiHideIfValueData.Condition get their fields the same way.
 */
using CommonLib;

// The members that the iOS serializer (StandaloneTypeModel.Retail.iOS.cs) writes on the GUI data
// classes and that they lacked, then those that StandaloneTypeModel.cs writes. A [Tag] carries the
// field number that writer uses where that number is free in the class; colours and vectors it
// writes one component per field stay untagged.
namespace BeatThemAll
{
    public sealed partial class GuiOneScrollableChildByMenuEntryData
    {
        public int Key;
    }

    public sealed partial class GuiSpinnerData
    {
        public bool Bind;
        public string Format;
        /// <summary>
        /// Bind and Format stay untagged while FormatUnit takes 3. GuiXOffsetWithStarIdData,
        /// GuiTexturedQuadData and GuiSetButtonData mix untagged leading fields and numbered later
        /// ones in the same way.
        /// </summary>
        [Tag(3)] public string FormatUnit;
    }

    public sealed partial class GuiXOffsetWithStarIdData
    {
        public int StarOffset;
        public CurveKeyTypeEnum Easing;
        [Tag(3)] public bool EaseOut;
        [Tag(4)] public bool EaseAll;
    }

    public sealed partial class GuiHighlightIfSelectedData
    {
        public string Styles;
        public string DefaultStyle;
    }

    public sealed partial class GuiSetColorIfSelectedData
    {
        public int Idx;
        public Color_s DefaultColor;
    }

    public sealed partial class GuiSetColorToControllerData
    {
        public Color_s A;
        public Color_s B;
    }

    public sealed partial class GuiSetColorToCharSelectionData
    {
        public string ColorStates;
    }

    public sealed partial class GuiAnimatedSpriteSpawnerData
    {
        public string BaseJSONFilename;
    }

    public sealed partial class GuiSetPlayerNumberTextData
    {
        public string Format;
    }

    public sealed partial class GuiSetColorIfMenuEntryIsSelectedData
    {
        public Color_s DefaultColor;
    }

    public sealed partial class GuiYOffsetToPlayfieldData
    {
        /// <summary>
        /// All three flags are tagged, 1 to 3, so this class has no untagged field.
        /// </summary>
        [Tag(1)] public bool bottomOfStage;
        [Tag(2)] public bool flipY;
        [Tag(3)] public bool relative;
    }

    public sealed partial class GuiScaleWithValueData
    {
        public Vec2 A;
        /// <summary>
        /// B is the only field in the file with an initializer. A new object has B at (1, 1), while
        /// A holds Vec2's default value.
        /// </summary>
        public Vec2 B = new Vec2(1f, 1f);
    }

    public sealed partial class GuiOffsetWithValueData
    {
        public Vec2 A;
        public Vec2 B;
    }

    public sealed partial class GuiWiggleData
    {
        public float MaxRotation;
        public float RotationSpeed;
    }

    public sealed partial class GuiAddedScoreData
    {
        public int transitionInKey;
        public int transitionIdleKey;
        public int transitionOutKey;
        public GuiCutsceneData transition;
    }

    public sealed partial class GuiSetButtonData
    {
        public string FsmTriggerSelect;
        /// <summary>
        /// After the untagged FsmTriggerSelect, tags run from 2 through 10 with no gap, over four
        /// more strings and then five bools.
        /// </summary>
        [Tag(2)] public string FsmTriggerDown;
        [Tag(3)] public string FsmTriggerUp;
        [Tag(4)] public string TriggerInputActions;
        [Tag(5)] public string FsmTriggerCancel;
        [Tag(6)] public bool UpdateFocus;
        [Tag(7)] public bool AutoFocus;
        [Tag(8)] public bool Disabled;
        [Tag(9)] public bool BlockActionsOnDisabled;
        [Tag(10)] public bool ClearFocus;
    }

    public sealed partial class GuiSetButtonFromMenuentryData
    {
        [Tag(1)] public string TriggerInputActions;
        [Tag(2)] public bool AutoFocus;
        [Tag(3)] public bool Disabled;
        [Tag(4)] public bool BlockActionsOnDisabled;
        [Tag(5)] public bool ClearFocus;
        [Tag(6)] public int EventFlag;
    }

    public sealed partial class GuiSetScaleIn4PData
    {
        /// <summary>
        /// Eleven untagged vectors: Raw, then ten fields named by digit pairs from _1_1 to _4_4,
        /// where the first digit is never greater than the second.
        /// </summary>
        public Vec2 Raw;
        public Vec2 _1_1Raw;
        public Vec2 _1_2Raw;
        public Vec2 _1_3Raw;
        public Vec2 _1_4Raw;
        public Vec2 _2_2Raw;
        public Vec2 _2_3Raw;
        public Vec2 _2_4Raw;
        public Vec2 _3_3Raw;
        public Vec2 _3_4Raw;
        public Vec2 _4_4Raw;
    }

    public sealed partial class GuiShowRemotePlayerDisplayableNameData
    {
        [Tag(1)] public string EmptySlot;
    }

    public partial class GuiSpriteData
    {
        public string Filename;
    }

    public sealed partial class GuiSprite2sData
    {
        public string OptFilename;
    }

    public sealed partial class GuiStageData
    {
        [Tag(1)] public string Stages;
    }

    public partial class GuiTextData
    {
        public string GuiLocString;
        public string XMLSource;
        public string Terms;

        public sealed partial class TextFx
        {
            public int type;
            public int target;
        }

        public sealed partial class Pattern
        {
            public string TextFxsRaw;
            /// <summary>
            /// Pattern holds both a raw string and an array of TextFx, and each is null until it is
            /// assigned.
            /// </summary>
            public TextFx[] TextFxsInstances;
        }

        public abstract partial class Insertable
        {
            public string Key;
            /// <summary>
            /// The font is held as a uint hash next to the string Key, not as an asset reference.
            /// </summary>
            public uint FontAssetHash;
        }
    }

    public sealed partial class GuiTexturedQuadData
    {
        public string Tex;
        public bool UsePixelUVs;
        [Tag(3)] public float NonInstanceU;
        [Tag(4)] public float NonInstanceV;
        [Tag(5)] public float NonInstanceWidth;
        [Tag(6)] public float NonInstanceHeight;
    }

    public sealed partial class GuiMultiChildrenData
    {
        /// <summary>
        /// OneValuePerNode is an int array with no initializer, so it is null until it is assigned.
        /// </summary>
        public int[] OneValuePerNode;
    }

    public sealed partial class GuiSetSpriteFillData
    {
        [Tag(5)] public bool SwitchAround;
        [Tag(7)] public bool ReverseSides;
    }

    public sealed partial class GuiStretchedSpriteData
    {
        /// <summary>
        /// These two fields are tagged 20 and 30, not with consecutive numbers.
        /// </summary>
        [Tag(20)] public bool Vertical;
        [Tag(30)] public int VerticalAlign;
    }

    public sealed partial class GuiSetColorData
    {
        [Tag(3)] public bool StayWhiteIfDisabled;
    }

    public sealed partial class GuiSetColorToBestComboData
    {
        [Tag(10)] public int Player;
    }

    public sealed partial class GuiSetSpriteToValueData
    {
        public string Name_prefix;
    }

    public sealed partial class GuiMultiSpriteData
    {
        [Tag(30)] public bool KeepAlpha;
    }

    public sealed partial class GuiHideIfData
    {
        [Tag(2)] public bool Revert;
    }

    public sealed partial class GuiHideIfValueData
    {
        [Tag(2)] public int Does;
        /// <summary>
        /// Conditions and Values are lists with no initializer, so both are null until they are
        /// assigned.
        /// </summary>
        [Tag(10)] public System.Collections.Generic.List<ConditionEnum> Conditions;
        [Tag(11)] public System.Collections.Generic.List<int> Values;

        public sealed partial class Condition
        {
            public int Index;
        }
    }

    public sealed partial class GuiExtraLifeBarsData
    {
        /// <summary>
        /// Tagged 10 and 15; both counts are zero unless they are set.
        /// </summary>
        [Tag(10)] public int ExtraLifeBarCount;
        [Tag(15)] public int LifeBarOffset;
    }

    public sealed partial class GuiMovestarsData
    {
        [Tag(10)] public int PlayerType;
    }

    public sealed partial class GuiSetBlockFallData
    {
        public int Fall_count;
    }

    public sealed partial class GuiBlinkIfValueData
    {
        /// <summary>
        /// Tagged 5 and 6; both bounds start at zero.
        /// </summary>
        [Tag(5)] public int Min_value;
        [Tag(6)] public int Max_value;
    }

    public sealed partial class GuiSetCutsceneFrameData
    {
        [Tag(9)] public bool Repeat;
    }

    public sealed partial class GuiSetCutsceneFrameInstance
    {
        /// <summary>
        /// This is the one class in the file named as an instance rather than data; its single
        /// field, an int, is tagged 8.
        /// </summary>
        [Tag(8)] public int LastTriggerTimer;
    }
}
