/*
 * Gathers each frame's drawables into per-layer lists and draws them in order. begin(Camera)
 * stores the camera and clears the lists and draw count. add_characters, add_objects and the
 * smaller add_* helpers then route characters, physical objects, pickups, robots and decor sprites
 * into those lists. end draws each sorted list relative to the camera's top-left and ages the
 * full-screen effects that play_full_screen_effect queued. drawableSorter does the stable sorting
 * with thread-static scratch buffers. The class also holds fields for the HUD, cutscenes, combos,
 * particles and render targets.
 */
using CommonLib;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using XnaMatrix = Microsoft.Xna.Framework.Matrix;
using XnaRectangle = Microsoft.Xna.Framework.Rectangle;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using static BeatThemAll.MetaGame.Configuration;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// Keeps its scratch buffers in thread-static fields, so sorts on different threads never share
	/// them and repeated sorts on one thread reuse them.
	/// </summary>
	internal static class drawableSorter
	{
		/// <summary>
		/// Pairs an entry's original position with its sort key; the position breaks ties, which
		/// makes the result stable even though Array.Sort itself is not a stable sort.
		/// </summary>
		struct SortingInfo_s
		{
			public int index;
			public float drawOrder;
		}
		
		/// <summary>
		/// Grown only when a list is longer than any sorted before on this thread and never shrunk,
		/// so slots past a.Count may hold stale entries; sort only ever touches the first a.Count.
		/// </summary>
		[ThreadStatic]
		static SortingInfo_s[] _sortingArray;
		[ThreadStatic]
		static List<ISortedDrawable> _originalList;
		
		/// <summary>
		/// Sorts a by draw order, stable; with c by decreasing order, so the furthest (highest
		/// order) comes first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public static void sort(List<ISortedDrawable> a, bool c)
		{		
			if (_sortingArray == null || _sortingArray.Length < a.Count)
				_sortingArray = new SortingInfo_s[a.Count];
			// A [ThreadStatic] field starts null on every thread and a field initializer would run
			// only on the first, hence the lazy creation here.
			_originalList ??= new List<ISortedDrawable>();
			_originalList.Clear();
			// The write-back loop below overwrites a in place, so the original entries must be
			// read from this copy.
			_originalList.AddRange(a);
			for (int i = 0; i < a.Count; ++i)
				_sortingArray[i] = new SortingInfo_s { index = i, drawOrder = c ? -a[i].DrawOrder : a[i].DrawOrder };
			Array.Sort(_sortingArray, 0, a.Count, comparer);
			for (int i = 0; i < a.Count; ++i)
				a[i] = _originalList[_sortingArray[i].index];
		}
		
		sealed class Comparer : IComparer<SortingInfo_s>
		{
			/// <summary>
			/// float.CompareTo ranks NaN below every number, and negating NaN leaves NaN, so an
			/// entry with a NaN draw order sorts first whether or not c is set.
			/// </summary>
			public int Compare(SortingInfo_s x, SortingInfo_s y)
			{
				int result = x.drawOrder.CompareTo(y.drawOrder);
				return result != 0 ? result : x.index.CompareTo(y.index);
			}
		}
		
		static readonly Comparer comparer = new Comparer();
	}
	
	public sealed partial class GameDrawer
	{
		/// <summary>
		/// A struct, so a copy taken from a list must be stored back after a change; end does this
		/// when it advances timer.
		/// </summary>
		public struct FullScreenEffectInstance_s
		{
			public FullScreenEffectData Data
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get => dataRef.Value;
			}
			[Tag(1)] public AssetRefOrInline_s<FullScreenEffectData> dataRef;
			[Tag(2)] public float timer;
			[Tag(3)] public float zoom;
		}
		
		public struct DisplayedCommand_s
		{		
			public MoveConditionEnum button;
			public MoveCommandEnum command;
			public float direction;
			public RawButtonEnum buttonOverride;
		}

		public struct UiEvent_s
		{
			public UiEventTypeEnum eventType;
			public uint self;
			public uint other;
			public int amount;
			public int continueIndic;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)] public GameDrawer(bool forceAspectRatio = false, bool is2PassRendered = false, bool drawDebug = false)
		{		
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void play_swoosh(bool reverse)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void on_session_start(bool fromScriptedBonus)
		{			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void on_session_end()
		{
		}
		
		public DecorInstance GameDumpDecorInstance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		
		public Texture2D AmbianceTexture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		
		public Texture2D ReflectionTexture 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		
		public static DecorData DecorData 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		
		public bool UseRetroMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)] public void setup_mainRenderTarget()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void draw_mainRenderTarget_on_backBuffer()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)] public void begin(Vec3 cameraPos, Vec2 levelSpaceViewport, float zoomFactor)
		{		
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)] public void begin(Camera cam)
		{
			// Empties the draw lists for a new frame seen by cam.
			camera = cam;
			foreach (var list in RenderableLists)
				list.Clear();
			shadowMaskZoneList.Clear();
			// Reset here and incremented once per drawn item in end, so after end it holds this
			// frame's draw count.
			drawCount = 0;
		}
		/// <summary>
		/// Like the other add_* helpers below, appends with no duplicate check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public void add_underlay(ISortedDrawable a)
		{
			underlayRenderableList.Add(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_gameplay_plane(ISortedDrawable a)
		{
			gameplayPlaneRenderableList.Add(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_ambiance(ISortedDrawable a)
		{
			ambianceRenderableList.Add(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_reflection(ISortedDrawable a)
		{
			reflectionRenderableList.Add(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_overlay(ISortedDrawable a)
		{
			overlayRenderableList.Add(a);
		}
		/// <summary>
		/// Zones go to their own list of DecorObject.Zone rather than a sortable drawable list, and
		/// begin empties it too.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_shadowMask(DecorObject.Zone a)
		{
			shadowMaskZoneList.Add(a);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_characters()
		{			
			// The null-conditional yields null when LevelState is null, so with no level state or
			// no character list nothing is added.
			var characterList = LevelInstance.level.LevelState?.characterList;
			if (characterList != null)
				foreach (var character in characterList)
					add_gameplay_plane(character);
		}	
		
		/// <summary>
		/// Each enabled object goes to the list of its render layer; a group object adds the
		/// sprites it is drawn through instead of itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void add_physical_objects(List<PhysicalObjectBase> a_pol)
		{			
			foreach (var po in a_pol)
			{
				// A disabled object is skipped entirely; for a group, its children are skipped
				// with it.
				if (!po.enabled)
					continue;
				var list = layer_list(po.RenderLayer);
				// A group's add_children_to_list receives the layer's list by reference and adds
				// to it in place of the group.
				if (po is ISortedDrawableGroup group)
					group.add_children_to_list(ref list);
				else
					list.Add(po);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_objects()
		{			
			var levelState = LevelInstance.level.LevelState;
			if (levelState == null)
				return;
			if (levelState.physicalObjectList != null)
				add_physical_objects(levelState.physicalObjectList);
			if (levelState.pickupList != null)
				foreach (var pickup in levelState.pickupList)
					add_gameplay_plane(pickup);
			// Robots are not routed through a render layer: their children always go to the
			// gameplay-plane list, passed by reference to the field itself.
			if (levelState.robotList != null)
				foreach (var robot in levelState.robotList)
					robot.add_children_to_list(ref gameplayPlaneRenderableList);
			// The decor's sprites, behind the level.
			game.DecorInstance?.add_sprites_to_drawing_context();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void add_hud()
		{			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void validate_command(MoveConditionEnum command, MoveCommandEnum dashOrJump, float direction, RawButtonEnum buttonOverride = RawButtonEnum.none)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void draw_hud()
		{			
		}
		
		/// <summary>
		/// Starts as an empty GuiContainerInstance, so the field is non-null from construction.
		/// </summary>
		public GuiNodeInstance hudInstance = new GuiContainerInstance();
		public GuiNodeInstance touchControlsRoot;
		GuiNodeInstance survivalWarningInstance;
		SpriteBatch spriteBatch;
		bool drawHud;
		
		public bool onGameplayPlane;

		public float animationTime;

		float levelStartTime;

		public float hudDt;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void on_object_life_change(PhysicalObjectBase a_po, Fix life, UiEventTypeEnum a_eventType, PhysicalObjectBase other)
		{			
		}
		
		public List<UiEvent_s> _guiEventList = new List<UiEvent_s>();
		
		public int lastComboHitCount;
		public int lastComboTotalDamages;
		public string lastComboLabel;
		public int bestComboDamages;
		
		public float reflectionPlane;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void react_to_affectors(float deltaTime)
		{			
		}
		
		GuiNodeInstance currentCutsceneInstance;
		AssetRef_s<GuiNodeData> currentCutsceneDataRef;
		
		public DisplayedCommand_s[] commandBuffer = new DisplayedCommand_s[] { new DisplayedCommand_s(), new DisplayedCommand_s(), new DisplayedCommand_s(), new DisplayedCommand_s() };
		public float commandBufferTime;
		
		float startOfSessionTransitionCursor;
		bool fadeToBonus;
		
		[MethodImpl(MethodImplOptions.NoInlining)] public void on_bonus_level_start()
		{			
		}
		[MethodImpl(MethodImplOptions.NoInlining)] public void on_back_from_bonus_level()
		{			
		}

		public int drawCount;
		
		/// <summary>
		/// Draws the lists back to front (underlay first, overlay last), each sorted furthest
		/// first, then ages the full-screen effects and drops the finished ones.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void end(float baseOverdrawDt)
		{
			// Holds the camera's level-space top-left only while the lists are drawn, zero when
			// there is no camera, and is put back to zero once drawing ends.
			ViewTopLeft = camera != null ? camera.LevelSpaceBounds.min : Vec2.zero;
			foreach (var list in RenderableLists)
			{
				// Every list is sorted again each frame, since the add_* calls append in arrival
				// order rather than draw order.
				drawableSorter.sort(list, true);
				foreach (var drawable in list)
				{
					drawable.draw(RenderStyleEnum.normal);
					++drawCount;
				}
			}
			ViewTopLeft = Vec2.zero;
			// Walked backwards so that RemoveAt never shifts an unvisited entry into the current
			// slot.
			for (int i = effectList.Count - 1; i >= 0; --i)
			{
				var effect = effectList[i];
				// effect is a copy of the struct, hence the store back into effectList in the else
				// branch.
				effect.timer += baseOverdrawDt;
				var data = effect.Data;
				// Null data or a negative duration keeps the effect indefinitely. With duration
				// 1.0 and a step of 0.4, the timer reads 0.4, 0.8 and about 1.2, so the effect is
				// removed on the third end call.
				if (data != null && data.duration >= 0 && effect.timer >= data.duration)
					effectList.RemoveAt(i);
				else
					effectList[i] = effect;
			}
		}
		
		List<FullScreenEffectInstance_s> effectList = new List<FullScreenEffectInstance_s>();
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void play_full_screen_effect(ref AssetRef_s<FeedbackData> a_feedback)
		{
			var dataRef = a_feedback.Asset.fullScreenEffectDataRef;
			var data = dataRef.Value;
			// Zoom comes from the data's zoomFactor, or 1.0 when the reference resolves to null;
			// the timer starts at 0 and end advances it.
			effectList.Add(new FullScreenEffectInstance_s { dataRef = dataRef, timer = 0, zoom = data != null ? data.zoomFactor : 1.0f });
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void stop_looping_effects()
		{
		}
		
		GuiNodeInstance gameOverGuiInstance;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void sort_slopes(List<ISortedDrawable> a)
		{
		}
		
		public AnimatedParticlesManager feedbackParticlesManager = new AnimatedParticlesManager(128);
		public AnimatedParticlesManager decorParticlesManager = new AnimatedParticlesManager(128);
		
		float waterRipplesTimer;
		float staticWaterRipplesTimer;
		DecorInstance decorInstance = null;
		
		readonly bool forceAspectRatio;
		readonly bool is2PassRendered;
		
		RenderTarget2D gameRenderTarget;
		RenderTarget2D hudRenderTarget;
		RenderTarget2D retroRenderTarget;
		RenderTarget2D fadeRenderTarget;
		RenderTarget2D blurRenderTargetA;
		RenderTarget2D blurRenderTargetB;
		RenderTarget2D ambianceRenderTarget;
		RenderTarget2D shadowRenderTarget;
		RenderTarget2D reflectionRenderTarget;

		List<ISortedDrawable> underlayRenderableList = new List<ISortedDrawable>();
		List<ISortedDrawable> behindGroundRenderableList = new List<ISortedDrawable>();
		List<ISortedDrawable> groundRenderableList = new List<ISortedDrawable>();
		List<ISortedDrawable> gameplayPlaneRenderableList = new List<ISortedDrawable>();
		List<ISortedDrawable> ambianceRenderableList = new List<ISortedDrawable>();
		List<ISortedDrawable> reflectionRenderableList = new List<ISortedDrawable>();
		List<ISortedDrawable> overlayRenderableList = new List<ISortedDrawable>();

		List<DecorObject.Zone> shadowMaskZoneList = new List<DecorObject.Zone>();

		BasicEffect zoneEffect = null;
		
		public bool drawDebug;
		public Color_s post_darken_effect;
		
		float warmUpExtraTimer;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setup_render_target(ref RenderTarget2D renderTarget, IntVec2 size)
		{
		}
		
		bool playedBossWarning;

		GuiNodeInstance stageStartOverlayInstance;

		bool resetPlayerWon;
		uint ping;
		string pingTime;
		
		int lastSurvivalLevelId;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setup_scalable_rendertarget(ref bool isEnabled, ref RenderTarget2D renderTarget, IntVec2 screenRect, MetaGame.Configuration.EffectQualityEnum effectQuality, int qHigh, int qMedium, int qLow, bool allowHighQuality, bool forceFullResv)
		{
		}

		public AnimatedSprite shadowSprite;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void update_hud_touch_controls()
		{
		}
	}
}
