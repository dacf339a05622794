using System.Collections.Generic;
using BeatThemAll.Gameplay;
using BeatThemAll.MetaGame;
using CommonLib;
using CommonLibXna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeatThemAll
{
	public abstract partial class GuiNodeData
	{
		/// <summary>
		/// Counts the edits reported by VariableChanged: an instance built before the last one no
		/// longer matches its data.
		/// </summary>
		public int changeCount;

		public void VariableChanged () => ++changeCount;

		/// <summary>
		/// Binds a new instance to this data: one component instance per component data, the node
		/// state at rest, then transient_init.
		/// </summary>
		protected T init_instance<T> ( T a ) where T : GuiNodeInstance
		{
			a._data = this;
			a.componentArray = new GuiComponentInstance[componentArray != null ? componentArray.Length : 0];
			for ( int i = 0; i != a.componentArray.Length; ++i )
			{
				a.componentArray[i] = GuiComponentInstance.create ( componentArray[i] );
				a.componentArray[i]._parent = a;
			}
			a.reset_frame_state ();
			a.transient_init ( this, a._parent );
			return a;
		}

		/// <summary>
		/// Applies this node's scale (0 keeps the parent's) and, when drawing, its blend mode.
		/// </summary>
		public void internal_update_context ( ref GuiNodeInstance.DrawingContext_s a, bool draw = false )
		{
			if ( scale != 0f )
				a.scale = a.scale * scale;
			if ( draw )
				a.blendmode = blendmode;
		}
	}

	public abstract partial class GuiNodeInstance
	{
		/// <summary>
		/// The per-frame base of the node that components offset: position is added to the node's
		/// position, color is the data color, rotation the base angle.
		/// </summary>
		public struct Quad_s
		{
			public Vec2 position;
			public Color_s color;
			public float rotation;
		}

		/// <summary>
		/// The values of the GUI context that components test against.
		/// </summary>
		public struct ContextValues_s
		{
			public int playerId;
			public int menuChoiceId;
			public bool validated;
		}

		public Quad_s _quad;
		public float _layerDepth;
		public object _referenceContext;
		public Matrix? cachedLocalToParent;
		public Dictionary<string, GuiNodeInstance> childMap;
		static BlendModeEnum currentBlendMode;

		public string _instanceName => _data.name ?? "";

		public Vec2 LocalPivot => new Vec2 ( -_data.anchor.x * LocalSize.x, -_data.anchor.y * LocalSize.y );

		public ContextValues_s context_v
		{
			get
			{
				var player = gui_context.gameScreen?.getPlayer ( gui_context.playerId );
				return new ContextValues_s { playerId = gui_context.playerId, menuChoiceId = gui_context.menuEntryId, validated = player != null && player.validated };
			}
		}

		/// <summary>
		/// Components set the node state again every frame, starting from rest.
		/// </summary>
		public void reset_frame_state ()
		{
			_isHidden = false;
			_overrideColor = false;
			_scale = new Vec2 ( 1f, 1f );
			_rotation = 0f;
			_layerDepth = 0f;
			_quad = new Quad_s { position = new Vec2 (), color = _data.color, rotation = 0f };
		}

		/// <summary>
		/// One frame of a root node (GameScreen.update_gui): the GUI clock, then the nodes' own
		/// updates and their components down the tree.
		/// </summary>
		public void update ( float dt )
		{
			GuiComponentInstance.engineTime.advance ( dt );
			update ( _data, _parent );
			update_down ( _data );
		}

		public void update_down ( GuiNodeData data ) => update_or_touch_down ( data, false );

		public void touch_update_down ( GuiNodeData data ) => update_or_touch_down ( data, true );

		/// <summary>
		/// Runs the node's components, then those of the container's children.
		/// </summary>
		void update_or_touch_down ( GuiNodeData data, bool touch )
		{
			var context = new DrawingContext_s ( data.position, data.anchor );
			if ( data.componentArray != null && data.componentArray.Length != 0 )
			{
				if ( !touch )
					reset_frame_state ();
				for ( int i = 0; i != componentArray.Length; ++i )
					if ( touch )
						componentArray[i].touch_update ( data, data.componentArray[i], ref context, this );
					else
						componentArray[i].update ( data, data.componentArray[i], ref context, this );
			}
			if ( this is GuiContainerInstance container )
				for ( int i = 0; i != container.childArray.Length; ++i )
					container.childArray[i].update_or_touch_down ( ( (GuiContainerData)data ).childArray[i], touch );
		}

		/// <summary>
		/// Draws the node at its position in the given context: with deep drawing, through its
		/// components (GameGlobals.draw_component_internal), else the node alone.
		/// </summary>
		public void draw ( DrawingContext_s a, bool deep )
		{
			if ( _isHidden )
				return;
			a.addPos ( new Vec2 ( _data.position.x * a.scale.x, _data.position.y * a.scale.y ) );
			_data.internal_update_context ( ref a, true );
			if ( deep && componentArray.Length != 0 )
				GameGlobals.draw_component_internal ( _data.componentArray, componentArray, a );
			else
				GameGlobals.draw_gui_node_internal ( this, a );
		}

		public void recursive_draw ( DrawingContext_s a ) => draw ( a, true );

		/// <summary>
		/// Draws the node itself with this frame's state: quad offset, scale, rotation and tint.
		/// </summary>
		public void draw_node ( DrawingContext_s a )
		{
			if ( _isHidden )
				return;
			a.offset = a.offset + _quad.position;
			a.scale = new Vec2 ( a.scale.x * _scale.x, a.scale.y * _scale.y );
			a.rotation += _quad.rotation + _rotation;
			a.color = Color;
			internal_predraw ( a );
			draw ( a );
			internal_postdraw ( a );
		}

		/// <summary>
		/// Creates the instances of children added to the data since the array was built.
		/// </summary>
		protected void scanChildArray ()
		{
			var container = (GuiContainerInstance)this;
			var data = (GuiContainerData)_data;
			for ( int i = 0; i != container.childArray.Length; ++i )
				if ( container.childArray[i] == null )
				{
					container.childArray[i] = data.childArray[i].new_instance ();
					container.childArray[i]._parent = this;
				}
		}

		/// <summary>
		/// Children by node name.
		/// </summary>
		protected void fillChildMap ()
		{
			childMap ??= new Dictionary<string, GuiNodeInstance> ();
			childMap.Clear ();
			foreach ( var child in ( (GuiContainerInstance)this ).childArray )
				if ( child._data.name != null )
					childMap[child._data.name] = child;
		}

		/// <summary>
		/// The sprite batch is restarted when the blend mode changes; the GUI draws between
		/// Begin and End of gui_context.spriteBatch.
		/// </summary>
		protected void internal_set_graphics_blend_mode ( BlendModeEnum a )
		{
			if ( a == currentBlendMode || gui_context.spriteBatch == null )
				return;
			currentBlendMode = a;
			gui_context.spriteBatch.End ();
			gui_context.spriteBatch.Begin ( SpriteSortMode.Deferred, a == BlendModeEnum.additive ? BlendState.Additive : BlendState.AlphaBlend, null, null, GameGlobals.guiRasterizerState );
		}

		public partial struct DrawingContext_s
		{
			public GraphicsDevice graphicsDevice => gui_context.spriteBatch?.GraphicsDevice;
			public SvgRenderer svgRenderer => SvgRenderer.Instance;
			public GuiTransform Transform => new GuiTransform ( Matrix.CreateScale ( scale.x, scale.y, 1f ) * Matrix.CreateRotationZ ( rotation ) * Matrix.CreateTranslation ( position.x + offset.x, position.y + offset.y, 0f ) );

			public void addPos ( Vec2 a ) => position = position + a;
		}
	}
}
