using System.Collections.Generic;
using BeatThemAll.MetaGame;
using BeatThemAll.UI;
using CommonLib;

namespace BeatThemAll
{
    /// <summary>
    /// Target platforms. Touch platforms come after Desktop, and the order is compared (>= Ios).
    /// </summary>
    public enum Platform
    {
        Desktop,
        Android,
        Ios,
        Web,
        Ps4,
    }

    public enum ResolutionEnum
    {
        low,
        medium,
        high,
        veryhigh,
    }

    /// <summary>
    /// The application as the GUI sees it: the platform, the text and sprite renderers, the
    /// static data of button glyphs, and the text node being laid out.
    /// </summary>
    public sealed class App
    {
        public static App Instance { get; } = new App();

        public Platform platform = Platform.Desktop;
        public ResolutionEnum resolution = ResolutionEnum.high;
        public StaticData staticData = new StaticData();
        public TextMeshes TextMeshes = new TextMeshes();
        public SpriteUi spriteUiObj = new SpriteUi();
        public InputState inputState = new InputState();

        /// <summary>
        /// The text node whose layout runs now: its font measures the inline buttons.
        /// </summary>
        public GuiTextInstance TextInstance;

        public sealed class InputState
        {
            public ControlForge.ControlForgeSu1 ControlForgeSu1 = new ControlForge.ControlForgeSu1();
        }
    }

    /// <summary>
    /// Which glyph sprite shows an action, per platform and sprite font.
    /// </summary>
    public sealed class StaticData
    {
        public enum UIsprites
        {
            UI_Tap,
            UI_LeftRightArrows,
        }

        public static PredefinedSpritefonts predefinedSpritefonts = new PredefinedSpritefonts();

        public List<ActionSpriteAndLabel> actionSpriteAndLabelArray = new List<ActionSpriteAndLabel>();
        public List<UISpritesSetting> UISpritesSettings = new List<UISpritesSetting>();

        public sealed class PredefinedSpritefonts
        {
            public AssetRef_s<MetaFont> currentSpriteFont;
        }

        public sealed class ActionSpriteAndLabel
        {
            public ActionEnum actionEnum;
            public Platform platform;
            public AssetRef_s<MetaFont> spriteFont;
            public AssetRef_s<SpriteData> touchControlsRef;
            public AssetRef_s<SpriteData> reducedTouchControlsRef;
        }

        public sealed class UISpritesSetting
        {
            public UIsprites actionEnum;
            public SpriteModel[] spriteModels = new SpriteModel[0];
        }

        public sealed class SpriteModel
        {
            public AssetRef_s<SpriteData> spriteRef;
        }
    }
}
