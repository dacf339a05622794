/*
 * Gives gameplay code one static access point to the running match: the thread-static state, the
 * level it holds, the players, the difficulty and the random generator. Several getters resolve
 * through a chain of the form state, then ActiveLevelState, then levelDataRef.Get(), then the
 * challenge director, and they walk it again on every read instead of caching. Fields such as
 * state, character and currentBody are thread-static, so each thread holds its own, while
 * inputsByPlayerId, FuryMultiplier and mobileGodMode are one copy for all threads. A thread must
 * assign state before it calls any getter that reads through it. DifficultySettings at the end
 * holds the tunable coefficients, and most of its fields carry numbered tags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CommonLib;
using static BeatThemAll.Gameplay.com_to_meta_game;

namespace BeatThemAll.Gameplay
{
    /// <summary>
    /// Static, so every member is reached as game.X from any code; the per-match data itself lives
    /// in state and in the objects reached through it.
    /// </summary>
    public static class game
    {
        /// <summary>
        /// Being thread-static with no initializer, it is null on each thread until that thread
        /// assigns it. LevelState, Random, PlayerStateArray and ShouldDisplayWarningFar dereference
        /// it, as does everything built on them, so they throw NullReferenceException before then.
        /// </summary>
        [ThreadStatic] public static GameState state;
        /// <summary>It is important to have a static variable here to enable players to get the inputs before model update. If we have to get very longtime latency inputs, we should put them on a Queue and retrieve only the next inputs one we know we have enough inputs to deduce model for new frame.</summary>
        public static PlayerFrameInputs_s[] inputsByPlayerId;
        /// <summary>Current character being updated.</summary>
        [ThreadStatic] public static Character character;
        /// <summary> True only during character update. Used to warn during initialise_component that the characters are not properly initialised.</summary>
        [ThreadStatic] public static bool isUpdating;
        /// <summary>Nearest body can be picked up by current character</summary>
        [ThreadStatic] public static bool localPlayerCanPickup;
        /// <summary>To allow complete silence in the game and remove all sounds.</summary>
        [ThreadStatic] public static bool isQuietMode;
        /// <summary>Used to iterate over all physical objects.</summary>
        [ThreadStatic] public static PhysicalObjectBase currentBody;
        /// <summary>
        /// Thread-static with no initializer, so each thread's copy starts null and must be created
        /// on that thread before use.
        /// </summary>
        [ThreadStatic] private static List<Character> tempChrList;

        /// <summary>
        /// survivalCampaign, FuryMultiplier and mobileGodMode are plain statics, not thread-static,
        /// so every thread sees one shared value, unlike state and the fields above.
        /// </summary>
        private static SurvivalCampaign survivalCampaign;
        public static Fix FuryMultiplier;
        public static bool mobileGodMode;

        /// <summary>
        /// The values are implicit and start at 0 with leftUp, so spawners is 18 and count is 23.
        /// Inserting or reordering entries shifts every later number, which changes the meaning of
        /// any value already stored as an integer.
        /// </summary>
        public enum SpawnLocationEnum
        {
            leftUp,
            left,
            leftDown,
            rightUp,
            right,
            rightDown,
            upLeft,
            up,
            upRight,
            downLeft,
            down,
            downRight,
            skyLeftUp,
            skyLeft,
            skyLeftDown,
            skyRightUp,
            skyRight,
            skyRightDown,
            spawners, // No new spawn: spawn with the spawner.
            /// <summary>
            /// The four Outside entries take the values 19 to 22, after spawners at 18, so count
            /// (23) covers them as well, and any loop up to count includes them.
            /// </summary>
            OutsideTopLeftFrame,
            OutsideTopRightFrame,
            OutsideBottomLeftFrame,
            OutsideBottomRightFrame,
            count
        }

        /// <summary>
        /// Resolved on every read from the meta-game layer's main drawer rather than from state, so
        /// it does not depend on which thread's state is set.
        /// </summary>
        public static GameDrawer View { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => MetaGame.com_to_meta_game.ForFriends_MainGameDrawer; }

        /// <summary>
        /// Being a struct, a copy of it copies every field, secondList and id included, so a change
        /// made through one copy doesn't show in the other.
        /// </summary>
        public struct AllPhysicalObjectsEnumerator_s
        {
            public PhysicalObjectBase Current { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

            private bool secondList;

            public int id;
        }


        /// <summary>
        /// Returned by value, so each read of the property hands out a separate copy of the
        /// enumerator struct.
        /// </summary>
        public static AllPhysicalObjectsEnumerator_s AllPhysicalObjects { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static GameplayConfigData Config { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Returns the level's own list object, not a copy, so adding or removing through it
        /// changes LevelState.characterList; each read resolves state and ActiveLevelState again.
        /// </summary>
        public static List<Character> Characters { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => LevelState.characterList; }

        /// <summary>
        /// Follows the thread's state, so replacing state.ActiveLevelState changes what LevelState,
        /// Characters, LevelData and ChallengeDirector return on their next read.
        /// </summary>
        public static LevelState LevelState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => state.ActiveLevelState; }

        /// <summary>
        /// Also a struct, so each copy carries its own id, independent of the one it was copied
        /// from.
        /// </summary>
        public struct PlayerCharactersEnumerator_s
        {
            public Character Current { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

            public int id;
        }

        public static PlayerCharactersEnumerator_s PlayerCharacters { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static int PlayerCharacterCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The generator lives on the state, so every caller on the thread draws from the same
        /// sequence, and each draw advances it for all other callers.
        /// </summary>
        public static RandomGenerator Random { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => state.random; }

        /// <summary>
        /// Counts the entries whose IsPlaying is true; for example, four slots with two playing
        /// give 2. Array.FindAll builds a new array on every read only to take its Length, and it
        /// throws ArgumentNullException if PlayerStateArray is null.
        /// </summary>
        public static int PlayerCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => Array.FindAll(PlayerStateArray, p => p.IsPlaying).Length; }

        public static PlayerState_s[] PlayerStateArray { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => state.playerStateArray; }

        public static int RemainingPlayerCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void add_score_for_all_players(int a, BeatThemAll.GameGraphics.ScoreIncreaseReasonEnum b)
        {
        }

        /// <summary>
        /// Uses the challenge director's override when a director exists and its override is set;
        /// otherwise it uses the game mode's settings, and it yields null when neither is
        /// available. Only the director and the game mode are null-checked: ChallengeDirector
        /// itself goes through LevelData, LevelState and state with no checks, so a missing state
        /// throws rather than falling back to the game mode.
        /// </summary>
        public static DifficultySettings DifficultySettings { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => ChallengeDirector?.overrideDifficultySettings ?? GameMode?.get_difficulty_settings(); }

        public static bool PlayersHaveControl { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static bool AiHaveControl { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static bool IsChallengeMode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Read from the current LevelData's _challengeDirector; a null here means no director, and
        /// DifficultySettings tolerates that case.
        /// </summary>
        public static LevelObject.ChallengeDirector ChallengeDirector { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => LevelData._challengeDirector; }

        public static bool IsVersus { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static BeatThemAll.MetaGame.GameMode.Versus VersusMode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static SurvivalCampaign SurvivalCampaign { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static SurvivalCampaign LastSurvivalCampaignForGameDump { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static int SurvivalLevelId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static SurvivalLevel SurvivalLevel { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static SurvivalWaveInstance SurvivalWave { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static bool IsSurvival { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static LevelData MainLevelData { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Calls levelDataRef.Get() on every read instead of keeping the result, so it follows
        /// whatever the reference points to at that moment.
        /// </summary>
        public static LevelData LevelData { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => LevelState.levelDataRef.Get(); }

        public static string DecorPath { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static DecorData Decor { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static FixBoundingBox2d_s CamerasBounds { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static BoundingBox2d_s FloatCamerasBounds { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static FixVec3 CameraPosition { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static LevelObject.GameplayArena GameplayArena { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static Fix RightWallX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static Fix LeftWallX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static bool ShouldDisplayGoRight { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static bool ShouldDisplayWarningNear { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Reads state.displayTrainWarningFar directly, so it reflects the state of the current
        /// thread.
        /// </summary>
        public static bool ShouldDisplayWarningFar { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => state.displayTrainWarningFar; }

        public static bool ShouldDisplayWarningHigh { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static bool IsFreeze { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static int LivingEnemyCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static Fix Gravity { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static int MaxEnemiesForReinforcements { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static bool IsFriendlyFireEnabled { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static LevelObject.Group CurrentSceneGroup { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static CoopConfig_s CurrentCoopConfig { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static Fix PlayerAndAlliesDamageGivenMultiplier { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        /// <summary>How much score is needed to get an extra continue?</summary>
        public static int ScoreForExtraContinue { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static int ScoreForExtraStar { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static int ScoreForExtraStarInc { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static bool OnboardingTutorialsEnabled { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }


        /// <summary>
        /// This is the only property here with a setter, so code elsewhere can assign it directly.
        /// </summary>
        public static DecorInstance DecorInstance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; set; }

        /// <summary>
        /// Taken from HighLevelGameState.current rather than from state, so it does not go through
        /// the thread's state; DifficultySettings uses it as its fallback and null-checks it.
        /// </summary>
        public static BeatThemAll.MetaGame.GameMode GameMode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => BeatThemAll.MetaGame.HighLevelGameState.current.gameMode; }

        public static BeatThemAll.MetaGame.GameMode.Survival SurvivalGameMode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static BeatThemAll.MetaGame.GameMode.Training TrainingGameMode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void post_audio_event(string a)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void post_audio_event(string a, Vec3 b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void post_audio_event(string a, PhysicalObjectBase b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void apply_conveyor(ref FixVec3 a)
        {
        }

        public static int LevelStartAppearanceDuration { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        public static int NextLevelTransitionDuration { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
    }

    /// <summary>
    /// A sealed holder of per-difficulty tuning: counts such as continues and enemy caps, Fix
    /// coefficients that scale AI behaviour, damage and timing, and float multipliers for rank and
    /// XP.
    /// </summary>
    public sealed class DifficultySettings
    {
        /// <summary>
        /// Each tagged field carries a distinct number, and the numbers don't follow declaration
        /// order: 18 sits between 5 and 6, and 21 comes before 14. A field is therefore identified
        /// by its tag rather than its position, so keep the existing numbers when editing.
        /// </summary>
        [Tag(1, isInModelFile: true)]
        public int continues;
        /// <summary>
        /// The arcade counterpart of continues; scoreForExtraContinue and
        /// scoreForExtraContinueArcade below form the same kind of pair.
        /// </summary>
        [Tag(13, isInModelFile: true)]
        public int continuesArcade;
        [Tag(2, isInModelFile: true)]
        public Fix aiNoAttackAfterAttackDurationCoef;
        [Tag(3, isInModelFile: true)]
        public int maxEnemiesAttackingAtTheSameTime;
        [Tag(4, isInModelFile: true)]
        public Fix enemyLifeCoef;
        [Tag(5, isInModelFile: true)]
        public Fix enemyMultiplier;
        [Tag(18, isInModelFile: true)]
        public Fix playersDamagesTakenMultiplier;
        [Tag(6, isInModelFile: true)]
        public int starMoveCount;
        [Tag(7, isInModelFile: true)]
        public int maxEnnemiesForReinforcements;
        [Tag(8, isInModelFile: true)]
        public int tokenMovePercentage;
        [Tag(9, isInModelFile: true)]
        public Fix moveTowardTargetAdditionalSpeed;
        [Tag(16, isInModelFile: true)]
        [Tooltip("Also applies to BtGrab", false)]
        public Fix smallMoveSpeedMultiplier;
        [Tag(17, isInModelFile: true)]
        public Fix waitDurationMultiplier;
        [Tag(11, isInModelFile: true)]
        public Fix specialMovesLifeCostMultiplier;
        [Tag(12, isInModelFile: true)]
        [Tooltip(
            "If true, when playing at 3p or 4p, activates a lot of AI exceptions so that it is a lot more aggressive.\nDoes not work for allies.", false)]
        public bool is3p4pExceptionsEnabled;
        [Tag(21, isInModelFile: true)]
        public bool alwaysPassTokenDecorator;
        [Tag(14, isInModelFile: true)]
        public float sRankMultiplier;
        [Tag(15, "xp multiplier", isInModelFile: true)]
        public float xpMultiplier;
        [Tag(19, isInModelFile: true)]
        public int scoreForExtraContinue;
        [Tag(20, isInModelFile: true)]
        public int scoreForExtraContinueArcade;
        /// <summary>
        /// Speed factor of the AI walk (BtNodeInstance.walk), and the small move the AI steps with.
        /// </summary>
        public Fix aiSpeedFactor = Fix.One;
        /// <summary>
        /// aiSpeedFactor and smallMove carry no Tag, unlike the fields above. aiSpeedFactor starts
        /// at Fix.One, which leaves AI speed unscaled, and each new DifficultySettings creates its
        /// own Move, so fresh instances don't start out sharing one smallMove object.
        /// </summary>
        public Move smallMove = new Move();
    }
}
