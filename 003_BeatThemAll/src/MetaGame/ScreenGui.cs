/*
 * Defines the widgets a menu screen fills each frame and the ScreenGui that owns them. The
 * ScreenGui constructor uses reflection to create one widget for each widget-typed public field
 * and four for each widget array field. It names every widget after its field and numbers them in
 * a shared list that find searches by name. The widget classes only store what screens set on
 * them: text, visibility, focus, bounds, panel ownership or challenge data. Layout hands out
 * layers by name, creating each one on first request.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace BeatThemAll.MetaGame
{
    public static class Gui
    {
        /// <summary>
        /// One element of a layout layer, known by its local id.
        /// </summary>
        public struct Element_s
        {
            public int local_id;
        }
    }

    /// <summary>
    /// A layout item a screen fills every frame: a text, an icon or a panel.
    /// </summary>
    public class Widget
    {
        public string name;
        public int local_id;
        public string text;
        public int controllerId = -1;
        public Color color = Color.White;
        public bool visible;
        public bool focused;
        public float edit_progress = 1f;
        public Rectangle bounds;
        public Rectangle fit_bounds;
        /// <summary>
        /// Starts with one default element, local_id 0, rather than empty.
        /// </summary>
        public List<Gui.Element_s> children_list = new List<Gui.Element_s> { new Gui.Element_s() };

        public Widget(string name)
        {
            this.name = name;
        }

        public void set_visible(bool value) => visible = value;
        public void set_focus(bool value) => focused = value;
        public void set_edit_progress(float value) => edit_progress = value;
        /// <summary>
        /// Returns bounds exactly as stored, with no parent offset applied.
        /// </summary>
        public Rectangle get_absolute_target_bounds() => bounds;

        public void set_fit_bounds(Rectangle rect, bool fitWidth, bool fitHeight, float? minScale, float? maxScale)
        {
            fit_bounds = rect;
        }
    }

    public class RichText : Widget
    {
        public bool versatile;
        public int starting_line;

        public RichText(string name) : base(name) { }

        public void set_starting_line_versatile(bool value, int line)
        {
            versatile = value;
            starting_line = line;
        }

        /// <summary>
        /// The size is the character count, not a measured width: "Ready" gives 5, and null gives
        /// 0.
        /// </summary>
        public float get_text_size() => text == null ? 0f : text.Length;
    }

    public sealed class ThemedRichText : RichText
    {
        public ThemedRichText(string name) : base(name) { }

        public float get_edit_progress() => edit_progress;
    }

    public sealed class ChallengeIcon : Widget
    {
        public SurvivalManager.ChallengeState data;

        public ChallengeIcon(string name) : base(name) { }

        public void set_data(SurvivalManager.ChallengeState state) => data = state;
    }

    /// <summary>
    /// A character selection panel, taken by one controller (-1 when free).
    /// </summary>
    public sealed class CharacterSelectionPanel : Widget
    {
        public int controlling_id = -1;
        public bool available;
        public int membership;

        public CharacterSelectionPanel(string name) : base(name) { }

        public int GetControllerId() => controlling_id;
        public void SetAvailable(bool value) => available = value;
        /// <summary>
        /// Sets the same flag as SetAvailable; neither one triggers anything else here.
        /// </summary>
        public void SetAvailableWithoutUpdate(bool value) => available = value;
        public void SetMembership(int value) => membership = value;
    }

    public sealed class LayerProperties
    {
        public int local_id;
        public List<Gui.Element_s> element_list = new List<Gui.Element_s>();
    }

    /// <summary>
    /// The layout of a screen: its widgets, by field, and its two animation layers.
    /// </summary>
    public sealed class ScreenGui
    {
        public sealed class Layout
        {
            public Dictionary<string, LayerProperties> layers = new Dictionary<string, LayerProperties>();

            public LayerProperties GetLayerByName(string name)
            {
                if (!layers.TryGetValue(name, out var layer))
                    layers[name] = layer = new LayerProperties { local_id = layers.Count + 1 };
                return layer;
            }
        }

        public sealed class SelectedElement
        {
            public sealed class Essentials
            {
                public bool pressed_by_mouse_touch;
            }

            public Essentials essentials = new Essentials();
        }

        public Layout my_layout = new Layout();
        public Animator layer_1_animator = new Animator(0.5f);
        public bool KeyboardMode;
        public SelectedElement last_selected_element;
        public List<Widget> widgets = new List<Widget>();

        public RichText pCaption, pScreenCaption, pConfigCaption, pVersusCaption, pVsCaption, pQuitCaption;
        public RichText pPlayerPressAnyKeyText, pPartnerPressAnyKeyText, pResolutionText, pTipText;
        public RichText pPlayerReadyText, pPlayerReadyQuestion, pTicketCountText, pTicketCountText2, pTicketCoin;
        public RichText pSlotsIcon, pJoystickIcon, pSlotsText, pJoystickText;
        public RichText pConfigFrame1, pConfigFrame2, pConfigFrame2a, pTeamFrame1, pTeamFrame2, pVsIcon;
        public RichText pWarnIcon, pWarnIcon2, pWarning, pWarning2, pWarningText, pWarningText2, pKingRank, pKingRank_2, pLayerReadyTime;
        public RichText pQuitText, pQuitReceiptText, pQuitIconReceipt, pBackRichText, pBackIcon;
        public RichText pWeaponNormalText, pWeaponStrongText, pWeaponHealingText, pWeaponRangeText, pWeaponTextResistant;
        public ChallengeIcon[] pChallengeIcons1;
        public ThemedRichText[] pChallengeTexts;
        public CharacterSelectionPanel[] pSelectionList;
        public RichText[] pPlayerStatus, pReadyIcon;

        /// <summary>
        /// Creates every widget field (arrays hold four), each named after its field.
        /// </summary>
        public ScreenGui()
        {
            // GetFields without flags returns only public fields, so just the widget fields and
            // widget arrays match; my_layout, widgets and the other non-widget fields are skipped.
            // The widgets list is set by its initializer before this body runs, which add relies
            // on.
            foreach (var field in GetType().GetFields())
            {
                var type = field.FieldType;
                if (typeof(Widget).IsAssignableFrom(type))
                {
                    // Every widget type used in a field needs a public constructor taking one
                    // string, or Activator.CreateInstance throws here.
                    field.SetValue(this, add((Widget)Activator.CreateInstance(type, field.Name)));
                }
                else if (type.IsArray && typeof(Widget).IsAssignableFrom(type.GetElementType()))
                {
                    // Arrays always hold four widgets, named by field plus index, such as
                    // pSelectionList0 to pSelectionList3.
                    var array = Array.CreateInstance(type.GetElementType(), 4);
                    for (int i = 0; i < array.Length; i++)
                        array.SetValue(add((Widget)Activator.CreateInstance(type.GetElementType(), field.Name + i)), i);
                    field.SetValue(this, array);
                }
            }
        }

        Widget add(Widget widget)
        {
            // Ids start at 1 and follow the order in which reflection returns the fields, which
            // .NET does not promise to be declaration order.
            widget.local_id = widgets.Count + 1;
            widgets.Add(widget);
            return widget;
        }

        /// <summary>
        /// Returns the first widget with that exact name, or null; array items answer to their
        /// indexed names, such as pChallengeTexts2.
        /// </summary>
        public Widget find(string name) => widgets.Find(w => w.name == name);
    }
}
