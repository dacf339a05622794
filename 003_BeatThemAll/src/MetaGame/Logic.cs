/*
 * Models the running game for the meta-game, mostly as static or single-instance state shared by
 * every caller. GameEngine.start_session turns a GameSession's joined members into a numbered
 * Player list, and each Player takes its character id from PlayableCharacters by its number.
 * Challenge keeps best times and scores per player in static dictionaries that last until
 * something replaces them. State tracks which shared state object is current. Hud keeps
 * end-of-level overlay ids until their close condition holds. start_session must run before
 * get_player or get_player_by_number can find anyone.
 */
using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The meta-game's view of the running game: its players and their victory poses.
    /// </summary>
    public static class Logic
    {
        public sealed class CharacterInfo
        {
            public string id;
        }

        public sealed class HumanoidLogic
        {
            public object state;
            public CharacterInfo characterData;
            public bool levelVictoryPoseXboxRollEquipped;

            public object get_state() => state;
            public CharacterInfo get_character_data() => characterData;
            public bool get_level_victory_pose_xbox_roll_equipped() => levelVictoryPoseXboxRollEquipped;
        }

        public static class Humanoid
        {
            public sealed class VictoryStateId
            {
                public object subState;

                public object get_subState() => subState;
            }

            public sealed class VictoryWinStateId
            {
                public int victoryPoseId;
            }
        }

        /// <summary>
        /// The single instance returned by current() keeps playerList and stageVictoryPoseList
        /// between calls, so both lists persist until start_session or
        /// clear_players_stage_victory_pose_list empties them.
        /// </summary>
        public sealed class GameEngine
        {
            public struct VictoryPose_s
            {
                public string characterId;
                public int playerNumber;
                public bool xboxRollEquipped;
                public int poseId;
            }

            static readonly GameEngine instance = new GameEngine();
            public List<Player> playerList = new List<Player>();
            public List<VictoryPose_s> stageVictoryPoseList = new List<VictoryPose_s>();
            public bool skipped;

            public static GameEngine current() => instance;

            /// <summary>
            /// One player per joined member of the session (one on the keyboard when none joined).
            /// </summary>
            public void start_session(GameSession session)
            {
                // Clearing first means a second session replaces the players instead of adding to
                // the previous ones.
                playerList.Clear();
                // Numbers come from the list count at the moment of adding, so they match list
                // indices. Example: participant 0 with members on controllers 1 and 3, and
                // participant 1 with one member on controller 2, give players 0, 1 and 2 on
                // controllers 1, 3 and 2.
                for (int p = 0; p < GameSession.ParticipantCount; p++)
                    foreach (var member in session.GetMember(p))
                        playerList.Add(new Player(playerList.Count, member.controller_id));
                // With no joined members there is still one player: number 0 on controller 0.
                if (playerList.Count == 0)
                    playerList.Add(new Player(0, 0));
            }

            /// <summary>
            /// Indexes the list directly, so an out-of-range number throws. After start_session it
            /// agrees with get_player_by_number because numbers equal indices.
            /// </summary>
            public Player get_player(int number = 0) => playerList[number];
            public List<Player> get_player_list() => playerList;
            /// <summary>
            /// Searches by stored number and gives null when no player has it;
            /// player_humanoid_logic passes that null on instead of throwing.
            /// </summary>
            public Player get_player_by_number(int number) => playerList.Find(p => p.get_player_number() == number);
            public HumanoidLogic player_humanoid_logic(int number) => get_player_by_number(number)?.humanoid;
            public void clear_players_stage_victory_pose_list() => stageVictoryPoseList.Clear();

            /// <summary>
            /// Appends without checking for an existing entry, so a player added twice has two
            /// poses until the list is cleared.
            /// </summary>
            public void add_player_stage_victory_pose(string characterId, int playerNumber, bool xboxRollEquipped, int poseId = 0)
            {
                stageVictoryPoseList.Add(new VictoryPose_s { characterId = characterId, playerNumber = playerNumber, xboxRollEquipped = xboxRollEquipped, poseId = poseId });
            }
        }

        public static class PlayableCharacters
        {
            /// <summary>
            /// Filled once, when the class is first used; later changes to the source are not seen
            /// here.
            /// </summary>
            public static string[] nameById = Collection.stageResultToShare.character_id_array();

            /// <summary>
            /// A negative id or an id past the end gives null. Example: with 2 names, id 1 gives
            /// the second name and id 2 gives null.
            /// </summary>
            public static string playable_name_by_id(int id) => id >= 0 && id < nameById.Length ? nameById[id] : null;
        }

        public sealed class LoadingManager
        {
            static readonly LoadingManager instance = new LoadingManager();
            public LevelData preloadedLevel;

            public static LoadingManager current() => instance;

            public void preload_audio(LevelData level)
            {
                // Records the level even when it is null or has no audio bank, so preloadedLevel
                // always holds the last level passed.
                preloadedLevel = level;
                // The event name is "load_bank_" followed by the level's audioBank value.
                if (level?.audioBank != null)
                    audio.post_event("load_bank_" + level.audioBank);
            }
        }
    }

    /// <summary>
    /// A player of the running game.
    /// </summary>
    public sealed class Player
    {
        public sealed class PlayerData
        {
            public string characterId;
            public int controllerId;
            public SaveGame.AltMoveConfig_s altMoveConfig;
            public int playerNumber;
            public int arcadeStageIndex;
            public int score;
            public int scoreBeforeLevelEnding;
        }

        public PlayerData data = new PlayerData();
        public Logic.HumanoidLogic humanoid = new Logic.HumanoidLogic();
        public bool available = true;
        public bool dead;

        /// <summary>
        /// The character follows the player number, not the controller. Example: player 1 on
        /// controller 3 gets nameById[1], and a number past the array gives a null character id.
        /// humanoid.characterData carries the same id.
        /// </summary>
        public Player(int number, int controllerId)
        {
            data.playerNumber = number;
            data.controllerId = controllerId;
            data.characterId = Logic.PlayableCharacters.playable_name_by_id(number);
            humanoid.characterData = new Logic.CharacterInfo { id = data.characterId };
        }

        public PlayerData get_player_data() => data;
        public Logic.CharacterInfo get_character_data() => humanoid.characterData;
        public string get_character_id() => data.characterId;
        public int get_player_number() => data.playerNumber;
        public bool is_available() => available;
        public bool isDead() => dead;
    }

    /// <summary>
    /// The high-level state the game is in (a level, the hub, training ...).
    /// </summary>
    public static class State
    {
        public class Base
        {
        }

        public sealed class StateMachine
        {
            public static StateMachine instance = new StateMachine();
            /// <summary>
            /// Null until the first transition_to.
            /// </summary>
            Base current;

            public void transition_to(Base state) => current = state;
            public Base current_state() => current;
        }

        /// <summary>
        /// Each state is one shared instance, so current_state() can be tested by reference against
        /// a class's instance field.
        /// </summary>
        public sealed class InGame : Base { public static InGame instance = new InGame(); }
        public sealed class ChallengeInGame : Base { public static ChallengeInGame instance = new ChallengeInGame(); }
        public sealed class ArcadeInGame : Base { public static ArcadeInGame instance = new ArcadeInGame(); }
        public sealed class VampiresTraining : Base { public static VampiresTraining instance = new VampiresTraining(); }
        public sealed class ExpFlow : Base { public static ExpFlow instance = new ExpFlow(); }
        public sealed class Hub : Base { public static Hub instance = new Hub(); }

        /// <summary>
        /// Stand-in for the console's ownership check of the Xbox Roll pose pack: not owned.
        /// </summary>
        public static class XboxRoll
        {
            /// <summary>
            /// Reports false for every player number.
            /// </summary>
            public static bool OwnedByPlayer(int player) => false;
        }
    }

    /// <summary>
    /// Challenge records: best times and scores per player.
    /// </summary>
    public static class Challenge
    {
        public enum Achievement { AchievementBossRush }

        public sealed class TimeRange
        {
            public int current;
        }

        public sealed class Context
        {
            public int currentEventType;
            public int currentEventIndex;
        }

        public static class ChallengeInEventContext
        {
            /// <summary>
            /// Keyed by (player index, event type, event index). A missing key reads as time 0 and
            /// score 0, unlike the -1 that the best-time lookup uses.
            /// </summary>
            public static Dictionary<(int, int, int), (int time, int score)> resultByEvent = new Dictionary<(int, int, int), (int, int)>();

            public static int get_time_for(int index, int eventType, int eventIndex) => resultByEvent.TryGetValue((index, eventType, eventIndex), out var r) ? r.time : 0;
            public static int get_score_for(int index, int eventType, int eventIndex) => resultByEvent.TryGetValue((index, eventType, eventIndex), out var r) ? r.score : 0;
        }

        public static Context context = new Context();
        public static Dictionary<int, int> bestTimeByPlayer = new Dictionary<int, int>();
        public static Dictionary<int, int> bestScoreByPlayer = new Dictionary<int, int>();
        public static int entryCount;
        public static bool finished;
        public static int finishedScore;

        public static Context get_current_context() => context;

        /// <summary>
        /// Only counts calls; the arguments do not change what is stored.
        /// </summary>
        public static void update_player_challenge_entry(Achievement achievement, int id, Player player, int tierId) => entryCount++;

        /// <summary>
        /// The player's best time, -1 when none is stored.
        /// </summary>
        public static int get_best_time_for_this_from_playerIndex(int player) => bestTimeByPlayer.TryGetValue(player, out int time) ? time : -1;

        /// <summary>
        /// A lower time is better. Example: stored 90, current 85 stores 85 and sets
        /// record_current; current 95, or an equal 90, leaves both unchanged. The flag is only ever
        /// set here, so callers must start it false.
        /// </summary>
        public static void set_best_time(int player, TimeRange range, Achievement achievement, int id, ref bool record_current, int eventIndex)
        {
            if (!bestTimeByPlayer.TryGetValue(player, out int best) || range.current < best)
            {
                bestTimeByPlayer[player] = range.current;
                record_current = true;
            }
        }

        /// <summary>
        /// finished stays true afterwards; nothing in this class sets it back.
        /// </summary>
        public static void set_current_as_finished(bool failed, int playerScore, bool fromDialog)
        {
            finished = true;
            finishedScore = playerScore;
        }

        /// <summary>
        /// A higher score is better and an equal score does not replace the stored one. The first
        /// score seen for a player is always stored.
        /// </summary>
        public static void update_best_score(int player, string characterId, int id, int eventIndex, int score, bool total)
        {
            if (!bestScoreByPlayer.TryGetValue(player, out int best) || score > best)
                bestScoreByPlayer[player] = score;
        }
    }

    public static class Hud
    {
        [System.Flags]
        public enum TypeOfLevel { Normal = 0, KirbyLevel = 1 }

        public static class HudConfig
        {
            public enum Type { Normal, Boss, None }
        }

        public static List<string> specialOverlayList = new List<string>();

        /// <summary>
        /// A bonus level counts as KirbyLevel; a null level or any other level counts as Normal.
        /// </summary>
        public static TypeOfLevel get_type_of_level(LevelData level) => level != null && level.isBonus ? TypeOfLevel.KirbyLevel : TypeOfLevel.Normal;

        /// <summary>
        /// Shows an overlay at the end of the level until shouldClose holds.
        /// </summary>
        public static void push_special_overlay_level_end(string id, System.Func<bool> shouldClose)
        {
            // Adding the same id twice gives two entries, and List.Remove then takes out one of
            // them each time a close condition fires.
            specialOverlayList.Add(id);
            // Removal is left to Action.when, which receives both the close condition and the
            // removal action.
            Action.when(shouldClose, () => specialOverlayList.Remove(id));
        }
    }

    public static class Music
    {
        public enum TrackId { NONE, STORY_FADE_OUT }

        public static class State
        {
            public const int DEFAULT = 0;
        }
    }

    /// <summary>
    /// When the music of a new state starts.
    /// </summary>
    public sealed class PlayMusicTrigger
    {
        /// <summary>
        /// Both shared triggers carry TrackId.NONE, so applying either one sets the music state to
        /// "NONE".
        /// </summary>
        public static readonly PlayMusicTrigger restart = new PlayMusicTrigger(Music.TrackId.NONE);
        public static readonly PlayMusicTrigger immediate = new PlayMusicTrigger(Music.TrackId.NONE);
        public Music.TrackId trackId;

        public PlayMusicTrigger(Music.TrackId trackId)
        {
            this.trackId = trackId;
        }

        public void apply()
        {
            // The state name is the enum member's name. Example: STORY_FADE_OUT gives
            // "STORY_FADE_OUT".
            audio.set_music_manager_state(trackId.ToString());
        }
    }

    public sealed class LevelVictoryPoseData
    {
        public sealed class Pose
        {
            public int male;
            public int female;
        }

        public Pose[] poseByPlayerNumber = new Pose[0];

        public Pose get_pose_for(int playerNumber, out int index)
        {
            // index is set to playerNumber even when no pose exists for it.
            index = playerNumber;
            // A negative or too-large number gives null. With the default empty array, every
            // lookup gives null.
            return playerNumber >= 0 && playerNumber < poseByPlayerNumber.Length ? poseByPlayerNumber[playerNumber] : null;
        }
    }

    public static class GameLaunch
    {
        public static bool has_video_demo;
    }

    public static class API
    {
        public static class Versus
        {
            public enum HitToggleSetting { OFF, ON }
        }
    }
}
