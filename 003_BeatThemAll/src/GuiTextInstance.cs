/*
 * Text node. The data holds the text, font, area, alignment, wrap, effects, a pattern texture and
 * images to insert. The instance resolves the shown text and font, measures the text, and hands
 * drawing to App.Instance.TextMeshes.RenderText. fill_imgLocationList lays out the inserted
 * images. For each insertable it picks a button sprite and a scale from the platform, action and
 * font, strips the insertable's [n] placeholder, and measures the text up to the next one. It
 * records the resulting x, y and scale as one Vec3 in _imgLocationList.
 */
using System;
using System.Collections.Generic;
using CommonLib;
using Math = System.Math;
using Microsoft.Xna.Framework;
using BeatThemAll.UI;
using BeatThemAll.MetaGame;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace BeatThemAll
{
    [Tag(8, "Text")]
    public partial class GuiTextData : GuiNodeData
    {
        [Tag(1)] public string                           text;
        [Tag(2)] public AssetRef_s<MetaFont>             font;
        [Drag(10, 0, float.PositiveInfinity, 1)]
        [Tag(5)] public Vec2                             textArea;
        [Tag(6)] public TextAlignEnum                    align;
        [Tag(7)] public TextVAlignEnum                     vAlign;
        [Tag(3)] public bool                             wrap;
        [Tag(8)] public TextFx[]                         fxArray;
        [Tag(9)] public bool                             translate;
        [Tag(11)] public Pattern                         pattern;
        [Tag(13, "sprites/button")]
        [Tooltip("Must be inserted in the localized text as [0], [1], etc\nNot supported for spritefonts.", false)]
        public Insertable[]                              imageArray;
        [Tooltip("Default is sharp, where we snap to closest pixel.\nTurn it on if there's smooth slow scrolling.", false)]
        [Tag(14)] public bool                            smooth;

        public override GuiNodeInstance new_instance() => init_instance(new GuiTextInstance());

        public sealed partial class TextFx
        {
            [Tag(1)] public Color_s color;
            [Tag(2)] public Vec2 distance;
            [Tag(3)][Drag(0.01f, 0f, 8f, 1f)] public float blur;
            [Tag(4)] public bool outline;
            [Tag(5)] public bool additive;
        }
        
        public sealed partial class Pattern
        {
            [Tag(1)] public AssetRef_s<TextureProxy> texture;
            [Tag(2)] public Vec2                     scale;
            [Tag(3)] public Vec2                     offset;
        }

        public abstract partial class Insertable
        {
            public bool                              _flipX;
            [Tag(3)] public float                    scale;
            [Tag(1)] public sealed class Sprite : Insertable
            {
                [Tag(1)] public AssetRef_s<SpriteData>   spriteRef;

                public SpriteData Data => spriteRef.value;
                
                /// <summary>
                /// Uses the sprite's width, so the sprite asset has to be loaded.
                /// </summary>
                public sealed override float Width => spriteRef.value.size.x;
            }

            [Tag(2)] public sealed class Button : Insertable
            {
                [Tag(1)] public ActionEnum               buttonAction;
                [Tag(2)] public int                      controllerId;
                [Tag(3)] public ButtonDisplayEnum        display;
                
                /// <summary>
                /// Always the width of a single "A" in the app's text font, whatever button is
                /// shown.
                /// </summary>
                public sealed override float Width =>
                    App.Instance.TextInstance.MetaFont.fontData.Measure("A").x;
            }
            
            public abstract float Width { get; }
        }
    }

    [Tag(3)] public partial class GuiTextInstance : GuiNodeInstance
    {
        public GuiTextData         Data => (GuiTextData)_data;
        /// <summary>
        /// Instance-level insertables take precedence over the data's imageArray.
        /// </summary>
        private GuiTextData.Insertable[] InsertableArray => _insertableArray ?? Data.imageArray;

    public string                   _text;
        public GuiTextData.Insertable[] _insertableArray;
        public Color_s                  _fxColor;
        public AssetRef_s<MetaFont>     _fontOverride;

        /// <summary>
        /// One data and instance pair is reused for every button insertable, so after the loop it
        /// holds the last button's setup.
        /// </summary>
        GuiButtonFaceData     buttonFaceData = new GuiButtonFaceData();

        GuiButtonFaceInstance buttonFaceInstance = new GuiButtonFaceInstance();

        /// <summary>
        /// Holds one entry per insertable, in the same order: the x start, the y, and the image
        /// scale in z.
        /// </summary>
        List<Vec3>            _imgLocationList = new List<Vec3>();

        string                _lastText;

        [M(O.NoInlining)] void fill_imgLocationList(bool multiline)
        {
            _imgLocationList.Clear();
            // These lookups only test presence, since IndexOf gives -1 when the word is missing.
            // The IMG markers are searched in the upper-cased localized text.
            var applyIndex = _instanceName.IndexOf("apply");
            var img0Index = LocalizedText.IndexOf("IMG0");
            var img1Index = LocalizedText.IndexOf("IMG1");
            var img2Index = LocalizedText.IndexOf("IMG2");
            // Width of the full text, used by the left-to-right start position.
            var finish = MetaFont.fontData.Measure(LocalizedText);

            for (var index = 0; index < InsertableArray.Length; index++)
            {
                // Reset for each insertable, so lastXPos only ever holds the current insertable's
                // width.
                var lastXPos = 0;
                var imageScale = 1f;
                var ins = InsertableArray[index];
                // A fresh copy on each pass, so only the current placeholder is removed, not
                // earlier ones.
                var text = LocalizedText;
                
                if (ins is GuiTextData.Insertable.Button imgButton)
                {
                    // Touch platforms (Android, iOS, web) take this branch; other platforms use
                    // the touchControlsRef sprite below.
                    if (App.Instance.platform == Platform.Android || App.Instance.platform == Platform.Ios || App.Instance.platform == Platform.Web)
                    {
                        // These writes change the insertable object itself, so they remain after
                        // this call, and buttonFaceData.controllerId then gets -1.
                        imgButton.display = ButtonDisplayEnum.None;
                        imgButton.controllerId = -1;

                        buttonFaceData.buttonFaceType = ButtonFaceType.icon;
                        buttonFaceData.platform = App.Instance.platform;
                        buttonFaceData.font = Data.font;
                        buttonFaceData.controllerId = imgButton.controllerId;
                        // imageScale is still 1 here, so the scale is scale1x.x when smooth and a
                        // third of it otherwise; a scale1x.x of 3 gives 3 or 1.
                        buttonFaceData.scale = Data.smooth ? imageScale * MetaFont.scale1x.x : imageScale * MetaFont.scale1x.x / 3;

                        var spriteRef = Data.font;
                        var Size = spriteRef.value.fontData.Measure('A', false);
                        // Size was measured with the data font. From here on, spriteRef is the
                        // current spritefont, used to pick sprite entries and in the name checks.
                        spriteRef = StaticData.predefinedSpritefonts.currentSpriteFont;

                        if ((imgButton.buttonAction == ActionEnum.Select || imgButton.buttonAction == ActionEnum.Deselect) && img1Index >= 0)
                        {
                            // First throws InvalidOperationException when no entry matches the
                            // action, platform and spritefont.
                            var spriteAssetRef = App.Instance.staticData.actionSpriteAndLabelArray.First(as_ =>
                                as_.actionEnum == imgButton.buttonAction &&
                                as_.platform == App.Instance.platform &&
                                as_.spriteFont == spriteRef
                            ).reducedTouchControlsRef;

                            buttonFaceData.spriteRef = spriteAssetRef;
                            buttonFaceData.noScale = true;
                            // transient_init runs after the data is filled, so the face instance
                            // sees the new sprite.
                            buttonFaceInstance.transient_init(buttonFaceData, this);


                            if (img0Index >= 0 && applyIndex >= 0)
                            {

                                // For the apply_cancel name, glyphs listed in noDoubleSizeGlyphs
                                // get 0.8 and all others get 1.2.
                                if (_instanceName.Contains("apply_cancel")) imageScale = noDoubleSizeGlyphs.Any(x => x == spriteRef.name) ? .8f : 1.2f;
                                else
                                {
                                    // Non-main texts get 1.4 on Android when Size is under 115 or
                                    // the xbox spritefont is used at very high resolution, and 1.8
                                    // otherwise. Main texts use the 0.8 / 1.2 rule.
                                    if (!MetaFont.mainTexts) imageScale = App.Instance.platform == Platform.Android && (Size < 115 || (spriteRef.name == "xbox" && App.Instance.resolution == ResolutionEnum.veryhigh)) ? 1.4f : 1.8f;
                                    else imageScale = noDoubleSizeGlyphs.Any(x => x == spriteRef.name) ? .8f : 1.2f;
                                }

                            }
                            else
                            {
                                if (!MetaFont.mainTexts) imageScale = App.Instance.platform == Platform.Android && (Size < 115 || (spriteRef.name == "xbox" && App.Instance.resolution == ResolutionEnum.veryhigh)) ? 1.4f : 1.8f;
                                else imageScale = noDoubleSizeGlyphs.Any(x => x == spriteRef.name) ? .8f : 1.2f;
                            }
                        }
                        else if (img2Index >= 0 && imgButton.buttonAction == ActionEnum.Dash && (App.Instance.platform == Platform.Android || App.Instance.platform == Platform.Ios))
                        {
                            // The branch already requires Dash, so the choice depends on mainTexts
                            // alone: UI_Tap when it is false, arrows when it is true.
                            var spriteType = !MetaFont.mainTexts && imgButton.buttonAction == ActionEnum.Dash ? StaticData.UIsprites.UI_Tap : StaticData.UIsprites.UI_LeftRightArrows;
                            var spriteAssetRef = App.Instance.staticData.UISpritesSettings.Find(as_ =>
                                as_.actionEnum == spriteType).spriteModels[0].spriteRef;

                            buttonFaceData.spriteRef = spriteAssetRef;
                            buttonFaceData.noScale = true;
                            buttonFaceInstance.transient_init(buttonFaceData, this);
                            imageScale =2f;
                        }
                        else
                        {
                            var spriteAssetRef = App.Instance.staticData.actionSpriteAndLabelArray.First(as_ =>
                                as_.actionEnum == imgButton.buttonAction &&
                                as_.platform == App.Instance.platform &&
                                as_.spriteFont == spriteRef
                            ).reducedTouchControlsRef;

                            buttonFaceData.spriteRef = spriteAssetRef;
                            buttonFaceData.noScale = true;
                            buttonFaceInstance.transient_init(buttonFaceData, this);

                            // Example: an action listed in buttonActions on Android with a
                            // non-xbox spritefont and Size 120 gives 1.5. The xbox spritefont on
                            // Android at very high resolution gives 2, and any other case gives
                            // 2.5.
                            imageScale = buttonActions.Any(x => x == imgButton.buttonAction) && App.Instance.platform == Platform.Android && spriteRef.name != "xbox" && Size > 115 ? 1.5f : App.Instance.platform == Platform.Android && spriteRef.name == "xbox" && App.Instance.resolution == ResolutionEnum.veryhigh ? 2 : 2.5f;
                        }
                    }
                    else
                    {
                        // Non-touch platforms use a fixed 0.6 image scale, the full
                        // touchControlsRef sprite, a scale9x spritefont, and a face scale of 2 on
                        // Ps4 and 4 elsewhere.
                        imageScale = .6f;

                        var spriteAssetRef = App.Instance.staticData.actionSpriteAndLabelArray.First(as_ =>
                            as_.actionEnum == imgButton.buttonAction &&
                            as_.platform == App.Instance.platform && as_.spriteFont == StaticData.predefinedSpritefonts.currentSpriteFont
                        ).touchControlsRef;

                        buttonFaceData.spriteRef = spriteAssetRef;
                        buttonFaceData.font = MetaFont.GetSpriteFont(MetaFont.scale9x);
                        buttonFaceData.controllerId = imgButton.controllerId;
                        buttonFaceData.scale = App.Instance.platform == Platform.Ps4 ? 2 : 4;
                        buttonFaceData.platform = App.Instance.platform;
                        buttonFaceData.noScale = true;
                        buttonFaceInstance.transient_init(buttonFaceData, this);

                    }
                }



                if (img0Index >= 0 && applyIndex >= 0 && !_instanceName.Contains("apply") && !_instanceName.Contains("cancel")) imageScale *= 1.1f;

                else if (!MetaFont.mainTexts)
                {
                    // Example: 1.8 with a textScale of 2 becomes 0.9. The cap compares platform
                    // enum values, so it applies to Ios and any platform ordered after it.
                    imageScale /= MetaFont.textScale;
                    if (imageScale > MetaFont.initScale && App.Instance.platform >= Platform.Ios) imageScale = MetaFont.initScale;
                }
                // The width is truncated to int; sprite insertables reach this line with
                // imageScale 1 unless the step above changed it.
                lastXPos += (int)ins.Width;
                var placeholderIndex = text.IndexOf("[" + (index + 0).ToString() + "]");
                // Removes four characters from the placeholder on, or up to the end of the text.
                // For a one-digit marker such as [0], that is the marker and the character after
                // it.
                if (placeholderIndex >= 0) text = text.Remove(placeholderIndex, Math.Min(4, text.Length - placeholderIndex));
                var nextPlaceholderIndex = text.IndexOf("[" + (index + 1).ToString() + "]");
                // A line break before the next placeholder splits the text there before it is
                // measured.
                if (nextPlaceholderIndex >= 0) text = text.Insert(nextPlaceholderIndex, "\n");

                var xPos = MetaFont.fontData.Measure(text).x;
                // Left to right, the start is 2 * xPos - finish.x, so xPos 300 and a full width of
                // 500 give 100. Otherwise it is xPos minus the scaled width: 300 - 40 * 1.5 = 240.
                var start = MetaFont.isNotLTR ? (int)(xPos - (lastXPos * imageScale)) : (int)(xPos - (finish.x - xPos));
                // With n = lines.Length, y is n * initScale * n / 2 minus n times the height of
                // "A"; n 2, initScale 1 and height 20 give -38. Single-line layouts use y 0.
                if (multiline) _imgLocationList.Add(new Vec3(start, (lines.Length * MetaFont.initScale * lines.Length / 2) - (MetaFont.fontData.Measure("A").y * lines.Length), imageScale));
                else _imgLocationList.Add(new Vec3(start, 0, imageScale));
            }
        }


#region Prefab Accessors
        /// <summary>
        /// With a font override the raw text is shown; otherwise the text goes through the
        /// translator. Both results are upper-cased with the invariant culture.
        /// </summary>
        public virtual string LocalizedText => this._fontOverride.value != null ? this._text.ToUpperInvariant() : translator.get_localized_string(this._text).ToUpperInvariant();

        public override Vec2 LocalSize
        {
            [M(O.NoInlining)] get
            {
                var node = (GuiTextData)this._data;
                Vec2 size = new Vec2();
                try
                {
                    // Any exception, such as a missing font, is swallowed and the size stays zero.
                    size = MetaFont.fontData.Measure(LocalizedText);
                    // With wrap on, the width is capped at the text area, so 800 measured in a 600
                    // area gives 600. The height is not changed.
                    if (node.wrap)
                        size.x = Math.Min(node.textArea.x, size.x);
                }
                catch { }
                return size;
            }
        }

        /// <summary>
        /// The override font comes first; without one it is the data's font, or null when there is
        /// no data.
        /// </summary>
        public MetaFont MetaFont => this._fontOverride.value != null ? this._fontOverride.value : ((GuiTextData)this._data)?.font.value;
#endregion

        #region Drawing
        [M(O.NoInlining)] protected override void internal_draw(GuiNodeInstance.DrawingContext_s context) =>
            App.Instance.TextMeshes.RenderText(context, this);
        #endregion
    }
}
