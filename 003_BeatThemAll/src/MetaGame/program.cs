/*
 * Runs the game outside gameplay. startup loads configuration and the save, builds the main and
 * pause screen managers, sets do_update as the per-frame update and opens the title, plus an
 * optional start screen. Each update runs timers, platform ticks and screens, then advances the
 * gameplay state while a session is active and nothing is paused. draw renders the active screen
 * manager and then the pause menu in one sprite batch. start_gameplay_session and
 * exit_gameplay_session bracket a session; the exit adds play time to the save and writes it.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using CommonLib;
using static CommonLib.online;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
using BeatThemAll;

namespace BeatThemAll.MetaGame {
public static partial class program
{
	/// <summary>
	/// startup assigns initStep straight to overAndOut after audio.initialize and never sets the
	/// steps in between. The trailing count equals 6, the number of steps before it.
	/// </summary>
	enum InitStepEnum {
		quickInit,
		assetCache,
		wwise,
		preLoading,
		loading,
		overAndOut,
		count
	};
	private static InitStepEnum initStep = InitStepEnum.quickInit;
	/// <summary>
	/// Calls PlatformSpecific.dpi_multiplier on every read; nothing is cached.
	/// </summary>
	public static float backbufferScalingFactor {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return PlatformSpecific.dpi_multiplier();
		}
	}
	public static ScreenManager mainMenu;
	public static ScreenManager pauseMenu;
	public static SaveGame saveGame;
	public static Configuration config;
	public static bool isRefreshingLobbyList;
	private static bool wasConnectingLastFrame = false;
	public static HashSet<string> achievementIdSet;
	public static Dictionary<string,int> killCountByCharacterDataPath;
	public static bool didCheatScore = false;
	public static StandaloneTypeModel typeModel;
	public static Action<Exception> showErrorReportDelegate;
	/// <summary>
	/// Until this runs, both collections are null.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void static_init() {
		achievementIdSet = new HashSet<string>();
		killCountByCharacterDataPath = new Dictionary<string,int>();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void reset_game_mode_local_data() {
		didCheatScore = false;
		contest.reset();
	}
	private static List<OnlineFrame_s> OnlineFrameList {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
	/// <summary>
	/// Uses the menu controller's screen manager when both the controller and its manager exist,
	/// and otherwise falls back to mainMenu. Every helper below that inspects the current screen
	/// goes through this choice.
	/// </summary>
	public static ScreenManager ScreenManager {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			var controller = MenuGameController2.menuGameController;
			if(controller != null) {
				var manager = controller.screenManager;
				if(manager != null) return manager;
			}
			return program.mainMenu;
		}
	}
	/// <summary>
	/// Returns a payload only while the current screen is a StageSummaryScreen; any other screen,
	/// or none, gives null.
	/// </summary>
	public static StageSummaryScreen.Payload StageSummaryScreenPayload {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			var screen = ScreenManager.currentScreen;
			if(screen != null) {
				var summaryScreen = screen as StageSummaryScreen;
				if(summaryScreen != null) return summaryScreen.payload;
			}
			return null;
		}
	}
	public static SurvivalResult SurvivalScreenResult {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			var screen = program.ScreenManager.currentScreen;
			if(screen != null) {
				var survivalScreen = screen as SurvivalScreen;
				if(survivalScreen != null) return survivalScreen.GetResult();
			}
			return null;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void initialize() {
		startup();
	}
	/// <summary>
	/// Order matters: Configuration.load comes before Configuration.init. doUpdateDelegate is
	/// assigned here, so update called before initialize would invoke a null delegate and throw.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void startup() {
		// Settings and save come first: the title reads both.
		config = Configuration.load();
		Configuration.init();
		saveGame = load_save_game();
		mainMenu = new ScreenManager();
		pauseMenu = new ScreenManager();
		typeModel = new StandaloneTypeModel();
		doUpdateDelegate = do_update;
		// ??= keeps a game mode that is already set and only defaults to ChallengeOrCampaign when
		// none exists.
		init.game_mode ??= new GameMode.ChallengeOrCampaign();
		// Platform services (sign-in, store, achievements) start here.
		initialize_platform_services();
		// The sound engine (InitStepEnum.wwise).
		audio.initialize();
		initStep = InitStepEnum.overAndOut;
		// The title is shown first so that a start screen opens on top of it.
		Helpers.menu_manager.Show(ScreenEnum.TitleScreen);
		if (startScreen != null)
			open_start_screen(startScreen);
	}
	/// <summary>
	/// The screen named on the command line (Program.Main), opened over the title.
	/// </summary>
	public static string startScreen;
	/// <summary>
	/// Opens the screen over the title with the game mode it runs in init.game_mode. The artwork
	/// viewer shows the album of the artworks in Assets/Artworks, in name order.
	/// </summary>
	private static void open_start_screen(string name) {
		// The two class-named screens are handled before parsing. Any other name must be a
		// ScreenEnum member, or Enum.Parse throws.
		switch (name) {
			case nameof(ArtworkViewerScreen):
				var album = new ExtrasScreenData.ArtworkCollection();
				// Paths are sorted, and each artwork's collectible_id is the list count before it
				// is added. For example, a.png and b.png get ids 0 and 1.
				foreach (var file in System.Linq.Enumerable.Order(System.IO.Directory.GetFiles("Assets/Artworks", "*.png")))
					album.artworkArray.Add(new ExtrasScreenData.Artwork { textureRef = new AssetRef_s<TextureProxy>(file), collectible_id = album.artworkArray.Count });
				mainMenu.add_screen(new ArtworkViewerScreen { album = album });
				return;
			case nameof(WaitForHostInMenusScreen):
				mainMenu.add_screen(new WaitForHostInMenusScreen());
				return;
		}
		var screen = Enum.Parse<ScreenEnum>(name);
		// Only these screens replace init.game_mode; every other screen keeps the mode already
		// set, which is ChallengeOrCampaign by default from startup.
		switch (screen) {
			case ScreenEnum.SurvivalIntroScreen:
			case ScreenEnum.SurvivalCustomScreen:
			case ScreenEnum.SurvivalUnlocksScreen:
				init.game_mode = new GameMode.Survival();
				break;
			case ScreenEnum.TrainingSelectScreen:
				init.game_mode = new GameMode.Training();
				break;
			case ScreenEnum.VersusConfigScreen:
				init.game_mode = new GameMode.Versus();
				break;
		}
		Helpers.menu_manager.Show(screen);
	}
	/// <summary>
	/// The attract demo is over (Start, or its time is up): the title comes back, and a game
	/// started from it is not cut short.
	/// </summary>
	public static void end_demo() {
		ScreenController.demo_mode = false;
		Helpers.is_demo = false;
		demoConfig.demoResetTimer = demoConfig.demoResetDuration;
		Helpers.menu_manager.Show(ScreenEnum.TitleScreen);
	}
	/// <summary>
	/// A gameplay screen reports its own isPaused flag, any InGameMenuScreen counts as paused, and
	/// every other case is false. do_update uses this to freeze the gameplay state.
	/// </summary>
	public static bool IsPaused {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			var screen = program.ScreenManager.currentScreen;
			if(screen != null) {
				var gameplayScreen = screen as GameplayScreen;
				if(gameplayScreen != null) return gameplayScreen.isPaused;
				var inGameMenu = screen as InGameMenuScreen;
				if(inGameMenu != null) return true;
			}
			return false;
		}
	}
	/// <summary>
	/// Gives 0 when no menu controller exists.
	/// </summary>
	public static float CurrentMenuMainAnimationCursor {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			var controller = MenuGameController2.menuGameController;
			return (controller == null ? 0.0f : controller.current_menu_main_animation_cursor());
		}
	}
	private static GuiNodeInstance loadingOverlay;
	private static GuiNodeInstance connectingOverlay;
	private static GuiNodeInstance mainMenuBackground;
	private static GuiNodeInstance borderFillers;
	private static GuiNodeInstance infoBox;
	private static GuiNodeInstance fpsCounter;
	private static Effect statCtrFx;
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void draw_info_box() {
	}
	private static Func<int,float> getPingDelegate;
	private static Func<int,float> getMissDelegate;
	private static Func<int,float> getStalledDelegate;
	private static Func<int,float> getUpdateDelegate;
	private static Func<int,float> getReceivedDelegate;
	private static Func<int,float> getLatencyDelegate;
	private static Func<int,float> getTargetDelegate;
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void draw_graph(Vec2 a, float b, float c, float e, Color_s g, int i, int j, int n, Func<int,float> o, float p=0.33f, string r=null, bool u=false) {
	}
	private struct ColoredText_s {
		public Color_s col;
		public string str;
	}
	private static Dictionary<string,ColoredText_s> statByLabel;
	private static int statRefreshTimer;
	public sealed class DemoConfig {
		public int challengeTier;
		public bool forceOffline2p;
		public bool forceOffline4p;
		public bool battle;
		public int demoResetDuration;
		public float demoResetTimer;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DemoConfig() {
			// 60 * 60 * 1 = 3600. do_update takes one off the timer per call while demo mode is
			// on, so the demo ends after 3600 updates.
			this.demoResetDuration = ((60 * 60) * 1);

			this.demoResetTimer = (float)this.demoResetDuration;
		}
	}
	private static bool wasPaused;
	public static DemoConfig demoConfig = new DemoConfig();
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void draw(float dt) {
		// With the sprite batch's default ordering, the pause menu is drawn after the screen
		// manager and so appears on top of it.
		global_content.spriteBatch.Begin(rasterizerState: GameGlobals.guiRasterizerState);
		ScreenManager?.draw();
		pauseMenu?.draw();
		draw_border_fillers();
		global_content.spriteBatch.End();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void add_main_menu_screen(GameScreen screen) {
		program.mainMenu.add_screen(screen);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void pop_screen() {
		program.ScreenManager.pop_screen();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void set_achievement_savegame(string achievementId) {
		program.saveGame.set_achievement(achievementId);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void set_achievement_everyone(string a) {
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void set_achievement_for_player(string achievementId, int player) {
		program.internal_set_achievement_for_player(achievementId, player);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void internal_set_achievement_for_player(string achievementId, int player) {
		iOSServices.UnlockAchievement(achievementId);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void save_replay(bool a=false) {
}
	/// <summary>
	/// Writes configuration first, then the save game.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void shutdown() {
		Configuration.save();
		save_save_game();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void save_save_game() {
		if (saveGame == null)
			return;
		try {
			using (var stream = System.IO.File.Create(saveGamePath))
				huge.get_model(typeof(SaveGame)).Serialize(stream, saveGame);
		}
		catch (Exception e) {
			Logger.error(e.Message);
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void show_save_game_folder_error_and_exit(string a, Exception b) {
	}
	/// <summary>
	/// showErrorReportDelegate must be assigned before this is called, or the invocation throws.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void show_error_report(Exception e) {
		showErrorReportDelegate(e);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void initialize_helpshift() {
		// Installs Helpshift with the two readonly strings below and an empty NSDictionary.
		new Helpshift.HelpshiftApi().InstallWithPlatformId(HelpshiftPlatformId, HelpshiftDomain, new Foundation.NSDictionary());
	}
	public static readonly string HelpshiftPlatformId = "<HELPSHIFT_PLATFORM_ID>";
	public static readonly string HelpshiftDomain = "<HELPSHIFT_DOMAIN>";
	
	private static System.Action doUpdateDelegate;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void set_window_title() {
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void draw_border_fillers() {
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void start_gameplay_session() {
		// The level of the game mode being played, with one player per joined member.
		var gameMode = HighLevelGameState.current.gameMode;
		// The new GameState is placed in game.state before initialize runs. The inputs array gets
		// one slot per pad, and do_update fills those slots each frame.
		Logic.GameEngine.current().start_session(Helpers.session);
		var state = new BeatThemAll.Gameplay.GameState();
		BeatThemAll.Gameplay.game.state = state;
		BeatThemAll.Gameplay.game.inputsByPlayerId = new BeatThemAll.Gameplay.com_to_meta_game.PlayerFrameInputs_s[input.PadCount];
		state.initialize(false);
		if (gameMode != null && gameMode.LevelRef.IsNotNull)
			state.spawn_level(gameMode.LevelRef);
		// Survival levels are generated from the run's seed.
		if (gameMode is GameMode.Survival survival) {
			survivalCampaign = new BeatThemAll.Gameplay.SurvivalCampaign(survival.seed);
			survivalCampaign.generate_next_level();
			state.spawn_level(survivalCampaign.survivalLevelList[0].LevelRef);
		}
		com_to_meta_game.start_session(false);
		// The flag is set last, so do_update does not advance the state until setup is complete.
		gameplaySessionActive = true;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void exit_gameplay_session(bool save=true) {
		// Repeat calls do nothing, because the flag is cleared before anything else runs.
		if (!gameplaySessionActive)
			return;
		gameplaySessionActive = false;
		com_to_meta_game.end_session();
		// The session's play time (60 frames a second) counts in the save.
		saveGame?.increase_seconds_played((BeatThemAll.Gameplay.game.state?.framesElapsed ?? 0) / BeatThemAll.Gameplay.Game.FPS);
		// Clearing the state also stops do_update from advancing it.
		BeatThemAll.Gameplay.game.state = null;
		if (save)
			save_save_game();
	}
	 [MethodImpl(MethodImplOptions.NoInlining)]
	public static void reset_game(bool a=false, bool b=true, bool c=false, bool e=false) {
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void assign_character_and_init(int a, int b, int c) {
	}
	/// <summary>
	/// Replaces the top screen rather than stacking on it: it pops the current screen, if any, then
	/// adds the new one.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void set_client_main_menu_screen(GameScreen screen) {
		var screenManager = ScreenManager;

		if(screenManager.currentScreen is not null)
			screenManager.pop_screen();
		screenManager.add_screen(screen);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void update() {
		doUpdateDelegate();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void do_update() {
		// input.update has run for this frame (BeatThemAllGame.Update): the delayed actions, the
		// screens and the game session read it.
		float dt = Time.frameTime;
		// Screens and the pause menu keep updating while paused; only the gameplay state and its
		// feedback particles stop.
		Helpers.game_timer.DeltaSecond = dt;
		Action.update(dt);
		EOSManager.Tick();
		rumble.update();
		Helpers.animated_widgets_manager.update(dt);
		ScreenManager?.update();
		pauseMenu?.update();
		var state = BeatThemAll.Gameplay.game.state;
		if (gameplaySessionActive && state != null && !IsPaused) {
			var inputs = BeatThemAll.Gameplay.game.inputsByPlayerId;
			// Each pad slot is refilled in place by index before the frame advances, so the state
			// always sees this frame's inputs.
			for (int i = 0; i < inputs.Length; i++)
				fill_player_inputs(ref inputs[i], i);
			state.advance_one_frame(inputs, false);
			com_to_meta_game.ForFriends_MainGameDrawer.feedbackParticlesManager.update(dt);
		}
		// The attract demo goes back to the title once its time is up.
		if (ScreenController.demo_mode && --demoConfig.demoResetTimer <= 0)
			end_demo();
	}
}

}
