/*
 * Defines the GUI tree pieces: gui_context holds per-thread globals that components read,
 * GuiNodeData is the authored node with its components, and GuiNodeInstance is the live state
 * paired with it. Each root pass on GuiNodeData builds a DrawingContext_s from the node's position
 * and anchor and lets internal_update_context adjust it. It then walks the data and instance
 * component arrays side by side by index. GuiNodeInstance also offers setters that find a named
 * component and change the node it spawned.
 */
using BeatThemAll.Gameplay;
using BeatThemAll.MetaGame;
using CommonLib;
using System.Collections.Generic;
using static CommonLib.online;
using Microsoft.Xna.Framework.Graphics;
namespace BeatThemAll
{
	// Context passed to components.
	public static class gui_context
	{
		/// <summary>
		/// ThreadStatic gives each thread its own copy starting at default values; the two fields
		/// without it are shared by all threads.
		/// </summary>
		[System.ThreadStatic] public static SpriteBatch spriteBatch;
		[System.ThreadStatic] public static LeaderboardCtx leaderboardCtx;
		[System.ThreadStatic] public static Character character;
		[System.ThreadStatic] public static GameScreen gameScreen;
		[System.ThreadStatic] public static int playerId;
		[System.ThreadStatic] public static int menuEntryId;
		[System.ThreadStatic] public static int selectedMenuEntryIdOverride;
		[System.ThreadStatic] public static int leaderboardEntryScore;
		[System.ThreadStatic] public static string leaderboardEntryDisplayName;
		public static MachineId_s leaderboardEntryMachineId;
		[System.ThreadStatic] public static int barType;
		[System.ThreadStatic] public static float barAmount;
		[System.ThreadStatic] public static float barMax;
		[System.ThreadStatic] public static string messageBoxText;
		[System.ThreadStatic] public static PlayerSlot currentPlayerSlot;
		[System.ThreadStatic] public static int onlinePlayerCount;
		[System.ThreadStatic] public static bool isJoinScreenPath;
		[System.ThreadStatic] public static bool isLoadingWaitingForOtherPlayers;
		public static AssetRef_s<SpriteData> characterSelectSpriteRef;
		[System.ThreadStatic] public static bool isCreatingLobby;
		[System.ThreadStatic] public static bool helpShiftWasOpened;
		[System.Obsolete, System.ThreadStatic] public static PlayerSlotContext playerSlotContext;
		/// <summary>
		/// The override wins unless it is -1. ThreadStatic ints start at 0 on every thread, so a
		/// thread that never sets the override picks entry 0 instead of menuEntryId.
		/// </summary>
		public static MenuEntry MenuEntry => gameScreen.menu.entryList[selectedMenuEntryIdOverride != -1 ? selectedMenuEntryIdOverride : menuEntryId];

		[System.ThreadStatic] public static float tweenedCursor;

		/// <summary>
		/// Sets spriteBatch only for the calling thread.
		/// </summary>
		public static void init ( SpriteBatch a ) => spriteBatch = a;
	}

	[ProtoRoot (false), EditableAsset ("GUI", "gui_", "GUI")]
	public abstract partial class GuiNodeData : INamed, IRootAssetEvents
	{
		[Tag ( 1 )] public Vec2 position;
		[Tag ( 9 )] public GuiComponentData[] componentArray;
		[Tag ( 2 )] public string name;
		[Tag ( 3 )] public float scale;
		[Drag ( 0.01f, 0f, 1f ), Tag ( 10 )] public Vec2 anchor;

		[Tag ( 5 )] public Color_s color = Color_s.White;
		[Tag(11), Tooltip ("Multiply isn't supported, will show normal.") ] public BlendModeEnum blendmode;

		public abstract GuiNodeInstance new_instance ();

		public virtual string Name => name;
		public void		on_root_asset_modified ( string a ) { }
		public void		touch_update_root ( ref GuiNodeInstance a )
		{
			// The second argument goes to the Vec2 constructor, which stores anchor in the
			// context's scale field.
			GuiNodeInstance.DrawingContext_s context = new GuiNodeInstance.DrawingContext_s ( new Vec2 ( position.x, position.y ), anchor );
			this.internal_update_context ( ref context );
			// Components pair by index with a.componentArray, which drives the loop, so the
			// instance array must not be longer than the data array.
			if ( componentArray != null )
				for ( int i = 0; i != a.componentArray.Length; ++i )
					a.componentArray[i].touch_update ( this, componentArray[i], ref context, a );
		}

		public void update_root ( ref GuiNodeInstance a )
		{
			GuiNodeInstance.DrawingContext_s context = new GuiNodeInstance.DrawingContext_s ( new Vec2 ( position.x, position.y ), anchor );
			this.internal_update_context ( ref context );
			if ( componentArray != null )
				for ( int i = 0; i != a.componentArray.Length; ++i )
					a.componentArray[i].update ( this, componentArray[i], ref context, a );
		}

		public void update_and_draw_root ( ref GuiNodeInstance a, bool b = true )
		{
			// Update runs before draw so the draw sees this frame's state; b is passed on as
			// doDeepDraw.
			this.update_root ( ref a );
			this.draw_root ( ref a, b );
		}

		public void draw_root ( ref GuiNodeInstance a, bool doDeepDraw = true )
		{
			GuiNodeInstance.DrawingContext_s context = new GuiNodeInstance.DrawingContext_s ( new Vec2 ( position.x, position.y ), anchor );
			this.internal_update_context ( ref context, true );
			// With no components, or with doDeepDraw false, the node itself is drawn through
			// draw_gui_node_internal instead of its components.
			if ( componentArray != null && doDeepDraw )
				MetaGame.GameGlobals.draw_component_internal ( componentArray, a.componentArray, context );
			else
				MetaGame.GameGlobals.draw_gui_node_internal ( a, context );
			
		}

	}
	[ProtoRoot(false)]
	public abstract partial class GuiNodeInstance
	{
		[Tag ( 4 )] public GuiComponentInstance[] componentArray;

		public GuiNodeData _data;
		public GuiNodeInstance _parent;
		public Vec2 _posOffset;
		public Vec2 _scale;
		public float _rotation;
		public Vec2 _origin;
		public BoundingBox2d_s _touchableArea;
		public bool _touched;
		public bool _overrideColor;
		public Color_s _color;
		public float _time;
		protected static readonly Color_s TouchedColor = new ( 0.7f, 0.7f );

		public bool _isHidden;
		
		public abstract Vec2 LocalSize { get; }

		protected abstract void internal_draw ( DrawingContext_s cxt );

		/// <summary>
		/// Predraw applies the context's blend mode and postdraw restores normal, so the two must
		/// wrap each draw as a pair.
		/// </summary>
		protected void internal_predraw ( DrawingContext_s a ) => this.internal_set_graphics_blend_mode ( a.blendmode );

		protected void internal_postdraw ( DrawingContext_s a ) => this.internal_set_graphics_blend_mode ( BlendModeEnum.normal );

		private List<GuiNodeInstance> dynamicChildList;


		public void set_child_visible (string name, bool isVisible)
		{
			GuiComponentInstance comp = GameGlobals.find_component_instance_in_array ( ref componentArray, name );
			if ( comp != null )
				comp._isVisible = isVisible;
		}
		public void set_all_children_visible ( string name, bool isVisible )
		{
			// Unlike set_child_visible, every component with the name is changed, and a null
			// result leaves all of them as they are.
			GuiComponentInstance[] array = GameGlobals.find_component_instances_in_array ( ref componentArray, name );
			if ( array != null )
				array.for_each ( ( a, i ) =>
				{
					a._isVisible = isVisible;
				} );
		}
		public void set_child_sprite ( string name, ref AssetRef_s<SpriteData> image )
		{
			GuiComponentInstance comp = GameGlobals.find_component_instance_in_array ( ref componentArray, name );
			if ( comp != null )
			{
				if ( comp is GuiNodeSpawnerInstance cont )
				{
					GuiSpriteInstance s = cont.instance as GuiSpriteInstance;
					// The sprite is replaced only for a spawned GuiSpriteInstance and only when
					// its id differs; other components are left alone.
					if ( s != null && s._imageSpriteData.id != image.id )
						s._imageSpriteData = image;
				}
			}
		}
		public void set_child_sprite ( string name, ref AssetRef_s<AnimatedSpriteData> image )
		{
			GuiComponentInstance comp = GameGlobals.find_component_instance_in_array ( ref componentArray, name );
			if ( comp != null )
			{
				if ( comp is GuiNodeSpawnerInstance cont )
				{
					GuiAnimatedSpriteInstance s = cont.instance as GuiAnimatedSpriteInstance;
					if ( s != null && s._animatedSpriteDataOverride.id != image.id )
						s._animatedSpriteDataOverride = image;
				}
			}
		}
		public void set_child_string ( string name, string value )
		{
			GuiComponentInstance comp = GameGlobals.find_component_instance_in_array ( ref componentArray, name );
			if ( comp != null )
			{
				if ( comp is GuiNodeSpawnerInstance cont )
				{
					GuiTextInstance s = cont.instance as GuiTextInstance;
					if ( s != null )
						s._text = value;
				}
			}
		}
		public void set_child_color ( string name, Color_s a )
		{
			GuiComponentInstance comp = GameGlobals.find_component_instance_in_array ( ref componentArray, name );
			if ( comp != null )
			{
				if ( comp is GuiNodeSpawnerInstance cont )
					cont.instance._color = a;
			}
		}

		/// <summary>
		/// The list is created on first read, so nodes that never use it allocate nothing.
		/// </summary>
		public List<GuiNodeInstance> DynamicChildList => dynamicChildList != null ? dynamicChildList : ( dynamicChildList = new List<GuiNodeInstance> () );
		public Color_s Color => _overrideColor ? _color : _data.color;

		public virtual void transient_init ( GuiNodeData data, GuiNodeInstance a ) { }
		/// <summary>
		/// These virtuals do nothing here; subclasses override the ones they need.
		/// </summary>
		public virtual void update ( GuiNodeData data, GuiNodeInstance a ) { }
		public virtual void touch_update ( GuiNodeData data, GuiNodeInstance a ) { }
		public void draw ( GuiNodeInstance.DrawingContext_s a )
		{
			// Hidden nodes skip internal_draw but keep their state.
			if ( !_isHidden )
				this.internal_draw ( a );
		}

		public partial struct DrawingContext_s
		{

			public Vec2 position;
			public Vec2 scale;
			public Vec2 offset;
			public float rotation;
			public Vec2 origin;
			public Color_s color;
			public BlendModeEnum blendmode;

			/// <summary>
			/// The float constructor gives uniform scale. Both constructors start white, with zero
			/// rotation, offset and origin and the default blend mode.
			/// </summary>
			public DrawingContext_s ( Vec2 p, float s ) { position = p; scale = new Vec2 ( s, s ); rotation = 0; color = Color_s.White; offset = new Vec2 (); origin = new Vec2 (); blendmode = default; }
			public DrawingContext_s ( Vec2 p, Vec2 s ) { position = p; scale = s; rotation = 0; color = Color_s.White; offset = new Vec2 (); origin = new Vec2 (); blendmode = default; }
			/// <summary>
			/// Converted on each read, not cached.
			/// </summary>
			public Color_s ColorPremultiplied => color.to_Color_premultiplied ().to_Color_s ();
		}
	}
}
