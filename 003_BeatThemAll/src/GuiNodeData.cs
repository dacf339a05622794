/*
 * Declares GUI node kinds as pairs: a data class with the editable, tagged fields and an instance
 * class with the runtime state. Each data class builds its instance in new_instance by passing a
 * fresh object to init_instance, and each pair carries the same tag number, so stored data and its
 * instance kind line up. Instances report LocalSize for layout, some read from the referenced
 * sprite or texture asset and one from the data's own size field, and they override the update,
 * touch and draw hooks they take part in. Fields without a Tag attribute, such as controller ids
 * and the button face settings, are outside the tagged data and are set at runtime.
 */
using CommonLib;
using CommonLib.platform;
using System;

namespace BeatThemAll
{
    /// <summary>
    /// Tag number 17 matches GuiAnimatedSpriteInstance below, and the string is the same text that
    /// Name returns.
    /// </summary>
    [Tag(17, "AnimatedSprite")]
    public sealed class GuiAnimatedSpriteData : GuiNodeData
    {
        /// <summary>
        /// Every data class here builds its instance the same way, so all node kinds go through one
        /// init_instance call.
        /// </summary>
        public override GuiNodeInstance new_instance() => init_instance(new GuiAnimatedSpriteInstance());

        [Tag(1)][NoAssetLoadingDependencyAttribute] public AssetRef_s<AnimatedSpriteData> spriteRef;
        [Tag(2)] public string animationName;
        [Tag(3)] public bool flipX;

        public override string Name
        {
            get { return "AnimatedSprite"; }
        }
    }

    [Tag(17)]
    public sealed class GuiAnimatedSpriteInstance : GuiNodeInstance
    {
        public AnimatedSprite _animatedSprite;
        public AssetRef_s<AnimatedSpriteData> _animatedSpriteDataOverride;

        public override Vec2 LocalSize
        {
            get
            {
                var msg = "Not implemented.\nAnimated sprites are never directly @ rendered.\nDoes MX3:w uses them only for VFXs?";
                System.Diagnostics.Debug.Assert(false, msg);
                throw new NotImplementedException(msg);
            }
        }

        protected override void internal_draw(DrawingContext_s a)
        {
        }
    }

    [Tag(18, "Textured Quad")]
    public sealed partial class GuiTexturedQuadData : GuiNodeData
    {
        public override GuiNodeInstance new_instance() => init_instance(new GuiTexturedQuadInstance());

        [Tag(1)] public AssetRef_s<TextureProxy> textureRef;
        [Tag(2)] public Vec2 size;

        public override string Name
        {
            get { return "Textured Quad"; }
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D Texture
        {
            get
            {
                // Nothing is cached in this class; each read goes back through textureRef.passet.
                return textureRef.passet;
            }
        }
    }

    [Tag(18)]
    public sealed class GuiTexturedQuadInstance : GuiNodeInstance
    {
        public bool overrideTexture;
        public Microsoft.Xna.Framework.Graphics.Texture2D textureOverride;

        public override Vec2 LocalSize
        {
            get
            {
                // The size comes from the data's size field rather than from the texture, so
                // layout does not need the texture to be loaded.
                return ((GuiTexturedQuadData)_data).size;
            }
        }

        protected override void internal_draw(DrawingContext_s a)
        {
        }
    }

    [Tag(19, "Button Face")]
    public sealed class GuiButtonFaceData : GuiNodeData
    {
        public override GuiNodeInstance new_instance() => init_instance(new GuiButtonFaceInstance());

        [Tag(1)] public MetaGame.ActionEnum value;
        [Tooltip("Really useful?")]
        [Tag(2)] public Vec2 size;
        [Tag(3)] public MetaGame.ButtonDisplayEnum display;
        /// <summary>
        /// Set by the text node for its inline buttons: the glyph sprite and how to show it.
        /// </summary>
        public ButtonFaceType buttonFaceType;
        public Platform platform;
        public AssetRef_s<MetaFont> font;
        public int controllerId;
        public AssetRef_s<SpriteData> spriteRef;
        public bool noScale;

        public override string Name
        {
            get { return "Button Face"; }
        }

        public MetaGame.DisplayedButtonIcon_s Icon
        {
            get
            {
                var msg = "Not implemented.\nThis datastructure barely makes sense, not sure Icons are even used anymore.";
                System.Diagnostics.Debug.Assert(false, msg);
                throw new NotImplementedException(msg);
            }
        }
    }

    [Tag(19)]
    public sealed class GuiButtonFaceInstance : GuiNodeInstance
    {
        public GamePadButtonEnum _buttonOverride;

        /// <summary>
        /// The text node binds its inline button faces to their data by hand.
        /// </summary>
        public override void transient_init(GuiNodeData data, GuiNodeInstance parent)
        {
            // Only the data and parent references are assigned, and the base implementation is not
            // called.
            _data = data;
            _parent = parent;
        }

        public override Vec2 LocalSize
        {
            get
            {
                var msg = "Not implemented.\nEventhough it's at the root, this is a game specific concept and should be removed from the engine.";
                System.Diagnostics.Debug.Assert(false, msg);
                throw new NotImplementedException(msg);
            }
        }

        protected override void internal_draw(DrawingContext_s a)
        {
        }
    }

    [Tag(20, "Particle Emitter")]
    public sealed class GuiParticleEmitterData : GuiNodeData
    {
        public override GuiNodeInstance new_instance() => init_instance(new GuiParticleEmitterInstance());

        [Tag(1)][Tooltip("Units at in gameplay space, so 1 = 100 px")] public ParticleEmitterData emitterData;
    }

    [Tag(20)]
    public sealed class GuiParticleEmitterInstance : GuiNodeInstance
    {
        public ParticleEmitterInstance_s emitterInstance;
        float time = 0;

        /// <summary>
        /// A typed view of _data; it throws InvalidCastException if the instance was bound to data
        /// of another type.
        /// </summary>
        public GuiParticleEmitterData Data
        {
            get { return (GuiParticleEmitterData)_data; }
        }

        public override Vec2 LocalSize
        {
            get
            {
                var msg = "Not implemented.\nParticle emitters are never directly @ rendered.\nDoes it really make sense to have them in the GUI rendering tree?";
                System.Diagnostics.Debug.Assert(false, msg);
                throw new NotImplementedException(msg);
            }
        }

        public override void update(GuiNodeData a, GuiNodeInstance b)
        {
        }

        protected override void internal_draw(DrawingContext_s a)
        {
        }
    }

    [Tag(21, "Map Marker")]
    public sealed class GuiMapMarkerData : GuiNodeData
    {
        public override GuiNodeInstance new_instance() => init_instance(new GuiMapMarkerInstance());

        [Tag(1)][Drag(1f, 0f, 12f)] public int stageIndex;
        [Tag(2)] public AssetRef_s<SpriteData> current;
        [Tag(3)] public AssetRef_s<SpriteData> visited;
        [Tag(4)] public AssetRef_s<SpriteData> notVisited;
        [Tag(5)] public float bounceHeight;
        [Tag(6)][Tooltip("in Hz")] public float bounceFrequency;
        [Tag(7)] public Vec2 rankPos;
        [Tag(8)] public float rankSize;
        [Tag(9)] public GuiTextData textData;
    }

    [Tag(21)]
    public sealed class GuiMapMarkerInstance : GuiNodeInstance
    {
        public Vec2 lastSize;
        public GuiTextInstance stageNumber;

        public GuiMapMarkerData Data
        {
            get { return (GuiMapMarkerData)_data; }
        }

        public override Vec2 LocalSize
        {
            get
            {
                // The size follows the current sprite; while no current sprite asset is loaded it
                // is Vec2.Zero, so layout sees an empty marker instead of failing.
                var current = ((GuiMapMarkerData)_data).current.passet;
                if (current == null) { return Vec2.Zero; }
                else { return current.Size; }
            }
        }

        public override void update(GuiNodeData a, GuiNodeInstance b)
        {
        }

        protected override void internal_draw(DrawingContext_s a)
        {
        }
    }

    [Tag(22, "Image Spinner")]
    public sealed class GuiImageSpinnerData : GuiNodeData
    {
        public override GuiNodeInstance new_instance() => init_instance(new GuiImageSpinnerInstance());

        [Tag(1)] public AssetRef_s<SpriteData>[] imagesNormal;
        [Tag(2)] public AssetRef_s<SpriteData>[] imagesHighlighted;
        [Drag(0.01f, 0, 16)][Tag(3)] public int displayCount;
        [Tag(4)] public float margin;
    }

    [Tag(22)]
    public sealed class GuiImageSpinnerInstance : GuiNodeInstance
    {
        public Vec2 lastSize;
        /// <summary>
        /// All four counters start at -1, which is never a valid array index, marking them as not
        /// yet set.
        /// </summary>
        int index = -1;
        int touchedIndex = -1;
        int count = -1;
        int _first = -1;

        public GuiImageSpinnerData Data
        {
            get { return (GuiImageSpinnerData)_data; }
        }

        public override Vec2 LocalSize
        {
            get
            {
                var msg = "Not implemented.\nThis functionality probably isn't used and should be removed. But it's not enough to work on it on tuesday.";
                System.Diagnostics.Debug.Assert(false, msg);
                throw new NotImplementedException(msg);
            }
        }

        public override void update(GuiNodeData a, GuiNodeInstance b)
        {
        }

        public override void touch_update(GuiNodeData a, GuiNodeInstance b)
        {
        }

        protected override void internal_draw(DrawingContext_s a)
        {
        }
    }

    [Tag(23, "TouchPad")]
    public sealed class GuiTouchPadData : GuiNodeData
    {
        public override GuiNodeInstance new_instance() => init_instance(new GuiTouchPadInstance());

        [Tag(1)] public AssetRef_s<SpriteData> up;
        [Tag(2)] public AssetRef_s<SpriteData> upRight;
        [Tag(3)] public AssetRef_s<SpriteData> right;
        [Tag(4)] public AssetRef_s<SpriteData> rightDown;
        [Tag(5)] public AssetRef_s<SpriteData> down;
        [Tag(6)] public AssetRef_s<SpriteData> downLeft;
        [Tag(7)] public AssetRef_s<SpriteData> left;
        [Tag(8)] public AssetRef_s<SpriteData> leftUp;
        [Tag(9)] public AssetRef_s<SpriteData> idle;

        public override string Name
        {
            get
            {
                return "TouchPad";
            }
        }
    }

    [Tag(23)]
    public sealed class GuiTouchPadInstance : GuiNodeInstance
    {
        GuiTouchPadComponentInstance touchPadComponent;
        float scale = 0f;

        public override Vec2 LocalSize
        {
            get
            {
                // The size is that of the idle sprite, so the idle asset has to be loaded before
                // layout asks for it.
                return ((GuiTouchPadData)_data).idle.passet.Size;
            }
        }

        void assert_touchpad_component()
        {
            var msg = "This shouldn't have survived the refactor.\nComponent children in general shouldn't survive.\nIt's a wild change, I'm well aware of it.";
            System.Diagnostics.Debug.Assert(touchPadComponent == null, msg);
            throw new NotImplementedException(msg);
        }

        public override void touch_update(GuiNodeData a, GuiNodeInstance b)
        {
        }

        public override void update(GuiNodeData a, GuiNodeInstance b)
        {
        }

        protected override void internal_draw(DrawingContext_s a)
        {
        }
    }

    [Tag(24, "ArcadePad")]
    public sealed class GuiArcadePadData : GuiNodeData
    {
        public override GuiNodeInstance new_instance() => init_instance(new GuiArcadePadInstance());

        [Tag(1)] public AssetRef_s<SpriteData> attack;
        [Tag(2)] public AssetRef_s<SpriteData> star;
        [Tag(3)] public AssetRef_s<SpriteData> backAttack;
        [Tag(4)] public AssetRef_s<SpriteData> specialAttack;
        [Tag(5)] public AssetRef_s<SpriteData> jump;
        [Tag(6)] public AssetRef_s<SpriteData> pickup;
        [Tag(7)] public Color_s backgroundColor;
        [Tag(8)] public int pixelMargin;
        [Tag(9)] public AssetRef_s<SpriteData> background;
        [Tag(10)] public AssetRef_s<SpriteData> alternativeBackground;
        [Tag(11)] public AssetRef_s<SpriteData> glowBackground;
        public int controllerId;

        public override string Name
        {
            get
            {
                return "ArcadePad";
            }
        }
    }

    [Tag(24)]
    public sealed class GuiArcadePadInstance : GuiNodeInstance
    {
        public Slot[] Slots;
        GuiArcadePadComponentInstance arcadePadComponent;
        float scale = 0;

        public GuiArcadePadData Data => (GuiArcadePadData)_data;

        public override Vec2 LocalSize
        {
            get
            {
                // Half the background sprite's size: a 400 by 200 background gives a 200 by 100
                // pad.
                return 0.5f * ((GuiArcadePadData)_data).background.passet.Size;
            }
        }

        void assert_arcadepad_component()
        {
            var msg = "This shouldn't have survived the refactor.\nComponent children in general shouldn't survive.\nIt's a wild change, I'm well aware of it.";
            System.Diagnostics.Debug.Assert(arcadePadComponent == null, msg);
            throw new NotImplementedException(msg);
        }

        public override void touch_update(GuiNodeData a, GuiNodeInstance b)
        {
        }

        public override void update(GuiNodeData a, GuiNodeInstance b)
        {
        }

        protected override void internal_draw(DrawingContext_s a)
        {
        }

        void update_slots(GuiArcadePadData a, DrawingContext_s b)
        {
        }

        /// <summary>
        /// One touchable area of the pad: its position, the action it is bound to, its press state
        /// and two bounding circles.
        /// </summary>
        public struct Slot
        {
            public Vec2 Position;
            public MetaGame.ActionEnum Action;
            public SlotState State;
            static readonly System.Collections.Generic.List<MetaGame.ActionEnum> possibleActions;

            /// <summary>
            /// Actions not in possibleActions get 0; a listed action gets 1 plus its one-based
            /// position divided by the list length, so listed priorities fall in (1, 2]. With four
            /// entries the first gives 1.25 and the last gives 2.
            /// </summary>
            public float Priority
            {
                get
                {
                    if (!possibleActions.Contains(Action))
                    {
                        return 0f;
                    }
                    // The float cast keeps the division from truncating; integer division would
                    // give 0 for every entry except the last.
                    return 1 + (float)(possibleActions.IndexOf(Action) + 1) / possibleActions.Count;
                }
            }

            float BoundingBoxScaling
            {
                get
                {
                    return 2f;
                }
            }

            /// <summary>
            /// Both circles have private setters, so only Slot's own members can change them.
            /// </summary>
            public BoundingCircle Bounding { get; private set; }

            public BoundingCircle BoundingNotScaled { get; private set; }

            public void ComputeBoundingBox(SpriteData a, Vec2 viewPortOffset, Vec2 viewPortOffset2)
            {
            }

            public enum SlotState
            {
                Idle,
                Pressed
            }

            /// <summary>
            /// Keeps the squared radius so a hit test can compare it with a squared distance and
            /// skip a square root.
            /// </summary>
            public struct BoundingCircle
            {
                public float SquaredRadius;
                public Vec2 Center;

                public BoundingCircle(Vec2 center, float squaredRadius)
                {
                    Center = center;
                    SquaredRadius = squaredRadius;
                }
            }
        }
    }
}
