using System;
using System.Collections.Generic;
using BeatThemAll.MetaGame;
using CommonLib;
using CommonLib.Curve;
using CommonLib.Utils;

namespace BeatThemAll
{
    /// <summary>
    /// What the components ask of the screen that owns their GUI (GameScreen implements it). The
    /// components see it both as manager and as spaceManager.
    /// </summary>
    public interface IGuiManager
    {
        bool play_animations { get; }
        CurveKeyResolver curveKeyResolver { get; }
        object storageManager { get; }
        StruggleProgressionManager struggleProgressionManager { get; }
        bool menuEntryIsActive(int menuEntryId);
        PlayerBase getCurrentPlayer();
        PlayerBase getPlayer(int playerId);
        Color_s getPlayerColor(int playerId);
        float getChallengeProgress(int challengeId);
        int get_value(GuiValueEnum value);
    }

    /// <summary>
    /// The GUI clock: set once a frame by GuiNodeInstance.update(float).
    /// </summary>
    public sealed class GuiEngineTime
    {
        public float deltaTime;
        public float totalTime;

        public void advance(float dt)
        {
            deltaTime = dt;
            totalTime += dt;
        }
    }

    public sealed class GuiLogger
    {
        public void Assert(bool condition, string message)
        {
            if (!condition)
                Diagnostics.ShowWarning(message);
        }
    }

    /// <summary>
    /// The menu screen the GUI is shown on.
    /// </summary>
    public sealed class GuiMenuStack
    {
        public MenuScreen currentScreen => gui_context.gameScreen as MenuScreen;
    }

    /// <summary>
    /// The component context: what a component reads and writes while its node updates and draws.
    /// The per-frame node state (hidden, tint, scale, quad ...) lives on the owning node, _parent.
    /// </summary>
    public abstract partial class GuiComponentInstance
    {
        public static readonly GuiEngineTime engineTime = new GuiEngineTime();
        public static readonly GuiLogger logger = new GuiLogger();
        public static readonly GuiMenuStack menuStack = new GuiMenuStack();

        /// <summary>
        /// Cleared by set_child_visible: the component then no longer draws.
        /// </summary>
        public bool _isVisible = true;
        public GuiNodeData _nodeData;

        static Dictionary<Type, Type> instanceTypeByDataType;

        /// <summary>
        /// A component instance class derives from GuiComponentInstanceBase of its data class, so
        /// the data type finds its instance type.
        /// </summary>
        public static GuiComponentInstance create(GuiComponentData data)
        {
            if (instanceTypeByDataType == null)
            {
                var map = new Dictionary<Type, Type>();
                foreach (var type in typeof(GuiComponentInstance).Assembly.GetTypes())
                {
                    if (type.IsAbstract || !typeof(GuiComponentInstance).IsAssignableFrom(type))
                        continue;
                    for (var b = type.BaseType; b != null; b = b.BaseType)
                        if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(GuiComponentInstanceBase<>))
                        {
                            map[b.GetGenericArguments()[0]] = type;
                            break;
                        }
                }
                instanceTypeByDataType = map;
            }
            var instance = (GuiComponentInstance)Activator.CreateInstance(instanceTypeByDataType[data.GetType()]);
            instance._data = data;
            return instance;
        }

        public void touch_update(GuiNodeData nodeData, GuiComponentData data, ref GuiNodeInstance.DrawingContext_s context, GuiNodeInstance node)
        {
            bind(nodeData, data, node);
            touch_update();
        }

        public void update(GuiNodeData nodeData, GuiComponentData data, ref GuiNodeInstance.DrawingContext_s context, GuiNodeInstance node)
        {
            bind(nodeData, data, node);
            update();
        }

        void bind(GuiNodeData nodeData, GuiComponentData data, GuiNodeInstance node)
        {
            _nodeData = nodeData;
            _data = data;
            _parent = node;
        }

        public IGuiManager manager => gui_context.gameScreen;
        public IGuiManager spaceManager => gui_context.gameScreen;
        public object context => gui_context.gameScreen;
        public object storageManager => manager?.storageManager;
        public GuiComponentData component => _data;
        public GuiNodeInstance node => _parent;
        public GuiNodeInstance parent => _parent;
        public GuiNodeInstance.ContextValues_s context_v => _parent.context_v;
        public ref GuiNodeInstance.Quad_s quad => ref _parent._quad;

        public Color_s tint
        {
            get => _parent.Color;
            set { _parent._color = value; _parent._overrideColor = true; }
        }

        public Color_s color
        {
            get => tint;
            set => tint = value;
        }

        /// <summary>
        /// The colour of the text effects; only a text node has one.
        /// </summary>
        public Color_s fxColor
        {
            get => _parent is GuiTextInstance text ? text._fxColor : tint;
            set { if (_parent is GuiTextInstance text) text._fxColor = value; }
        }

        public bool hidden
        {
            get => _parent._isHidden;
            set => _parent._isHidden = value;
        }

        public float scale
        {
            get => _parent._scale.x;
            set => _parent._scale = new Vec2(value, value);
        }

        public float rotation
        {
            get => _parent._rotation;
            set => _parent._rotation = value;
        }

        public float layerDepth
        {
            get => _parent._layerDepth;
            set => _parent._layerDepth = value;
        }

        public string text
        {
            get => (_parent as GuiTextInstance)?._text;
            set { if (_parent is GuiTextInstance t) t._text = value; }
        }

        public AssetRef_s<MetaFont> text_font
        {
            get => _parent is GuiTextInstance t ? t._fontOverride : default;
            set { if (_parent is GuiTextInstance t) t._fontOverride = value; }
        }

        /// <summary>
        /// The controller the GUI below serves: the player id of the context.
        /// </summary>
        public int mainControllerId
        {
            get => gui_context.playerId;
            set => gui_context.playerId = value;
        }

        public object reference_context
        {
            get => _parent._referenceContext;
            set => _parent._referenceContext = value;
        }

        public PlayerBase getCurrentPlayer() => manager?.getCurrentPlayer();

        public bool cond_value(GuiValueEnum value) => manager != null && manager.get_value(value) != 0;

        public bool cond_anyValue(GuiValueEnum[] values)
        {
            foreach (var value in values)
                if (cond_value(value))
                    return true;
            return false;
        }

        public bool cond_allValue(GuiValueEnum[] values)
        {
            foreach (var value in values)
                if (!cond_value(value))
                    return false;
            return true;
        }

        public float dec_curve(float t, CurveKeyTypeEnum curve) => CurveKeyResolver.Default.resolveF(t, curve);

        /// <summary>
        /// The nearest node up the tree that has an area to touch.
        /// </summary>
        public GuiNodeInstance findTouchTarget()
        {
            for (var n = _parent; n != null; n = n._parent)
                if (n is GuiSpriteInstance || n is GuiTextInstance || n is GuiQuadInstance || n is GuiContainerInstance)
                    return n;
            return null;
        }
    }
}
