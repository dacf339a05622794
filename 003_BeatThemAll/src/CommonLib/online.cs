#if SERVER
using torlazo;
#endif // SERVER

#if CLIENT
using lanviren;
using game_dll;
#endif // CLIENT

using BeatThemAll;
using BeatThemAll.Gameplay;
using static BeatThemAll.Gameplay.com_to_meta_game;
using BeatThemAll.MetaGame;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CommonLib
{
    public sealed partial class online
    {
        public static bool online4PEnabled = true;
        public static bool copyAndPredictabilityTest = false;


        //..........................................................................
        public enum GlobalModeEnum
        {
            offline,
            host,
            client,
        }
        private static GlobalModeEnum currentGlobalMode;
        public enum LobbyJoinFailureEnum
        {
            lobbyFull,
            alreadyJoined,
            versionMismatch,
            disconnected,
        }
        public enum GameplayStatusEnum
        {
            running,
            pause
        }
        public sealed class ResetGameInfo
        {
            public enum ReasonEnum
            {
                playerLeftAClosedLobby,
                hostHasLeftTheGame,
                disconnectedFromOnlineServices,
                lobbyConnectionTimeout,
                machineHasTimedout,
                enteredLobbyFromAcceptedInvite,
                enteredHostLobbyFromPlayTogether,
}
            public MachineId_s clientThatLeft;
            internal ReasonEnum _reason;

            public ReasonEnum Reason
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
        }

        public enum SessionModeEnum
        {
            menu,
            gameplay
        }

        public sealed class PlayerSlot
        {
            [Tag(1)]
            public MachineId_s _machineId;
            [Tag(2)]
            public int _controllerId;
            [Tag(3)]
            public PlayerUserData _userData;
            [Tag(4)]
            public PlayerSlotTypeEnum _slotType;
            [Tag(5)]
            public GameplayStatusEnum _gameplayStatus;
            [Tag(6)]
            public string _displayName;
            [Tag(7)]
            public int _noPacketReceivedDuration;

            public MachineId_s MachineId
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
            public int ControllerId
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
            public PlayerUserData UserData
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
            public PlayerSlotTypeEnum SlotType
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
            public string DisplayName
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
            public GameplayStatusEnum GameplayStatus
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
            public bool IsLocal
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
            public bool IsAssigned
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
            public int NoPacketReceivedDuration
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
        }

        public sealed class MachineContext
        {
            internal int noPacketReceivedDuration;
            internal bool startGameJoinSequenceMessageSent;
        }


        public sealed partial class MachineControllerPair : IEquatable<MachineControllerPair>
        {
            [Tag(1)]
            public MachineId_s machineId;
            [Tag(2)]
            public int controllerId;
        }
        private static Dictionary<MachineId_s, MachineContext> machineContextByMachineId;

        private static List<NetworkMessage> pendingNetworkMessageToExecuteOnClientList;
        private static List<PlayerInputContextArrayMessage> pendingPlayerInputContextArrayMessageList;
        private enum LobbyJoinStateEnum
        {
            inactive,
            platformJoinLobbyPending,
            waitingForStartGameJoinSequenceMessage,
            waitingForGameJoinRequestResponse,
            inLobby
        }
        private static LobbyJoinStateEnum currentLobbyJoinState;
        private static int lobbyConnectionTimeoutCounter;
        private static MachineId_s hostMachineId;
        private static LobbyId_s lobbyIdToJoin;
        private static ResetGameInfo resetGameInfo;

        //..........................................................................
        public enum PlayerSlotTypeEnum
        {
            undetermined,
            localToMaster,
            distantToMaster
        }
        public sealed class InternalPlayerSlot
        {
            [Tag(1)]
            public PlayerSlotTypeEnum type;
            [Tag(2)]
            public MachineControllerPair machineAndController;
            [Tag(3)]
            public GameplayStatusEnum gameplayStatus;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void reset()
            {
                type = PlayerSlotTypeEnum.undetermined;
                machineAndController = null;
                gameplayStatus = GameplayStatusEnum.running;
            }
        }
        [ProtoRootAttribute()]
        public sealed class InternalAllPlayerSlots
        {
            [Tag(1)]
            public InternalPlayerSlot[] slotArray;
            [Tag(2)]
            public bool lobbyIsClosed;
        }
        private static InternalAllPlayerSlots allInternalPlayersSlots;

        private static PlayerFrameInputs_s[] playerInputArray;

        //..........................................................................
        [ProtoRootAttribute()]
        public sealed class ReplayData
        {
            [Tag(2)]
            public String svnRevision;
            [Tag(6)]
            public GlobalModeEnum globalMode;
            [Tag(3)] public MetaGameGlobalState globalState;
            [Tag(4)][Obsolete] public uint[] markerArray;
            [Tag(5)] public PlayerInputs[] playerInputs;
            [Tag(7)] public List<OnlineFrame_s> onlineFrameList;
            [Tag(8)] public long stopwatchFrequency;

            public int MaxFrameCount
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
            public sealed class PlayerInputs
            {
                [Tag(1)] public List<PlayerFrameInputs_s> playerFrameInputList;
            }
        }
        private static ReplayData currentReplayData;
        private static bool isReplayPlayback;
        public static bool IsReplayPlayback
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }
        public static ReplayData CurrentOrLastReplay
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        //..........................................................................
        private static GameState displayedState;
        public static GameState DisplayedState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        private static GameState confirmedState;
        public static GameState ConfirmedState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        private static GameState controlState;
        public static GameState ControlState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }
        private static GameState previousControlState;
        public static GameState PreviousControlState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }
        private static PlayerFrameInputs_s[] localPlayerInputByPlayerId;
        public static GlobalModeEnum GlobalMode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public static LobbyJoinFailureEnum LastJoinFailure
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public static MetaGameGlobalState GlobalState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private static MetaGameGlobalState globalState;
        private static MetaGameGlobalState previousGlobalState;
        private static bool sendGlobalState;
        public static MetaGameGlobalState lastPreSummaryGlobalState = null;
        private static PlayerSlot[] publicPlayerSlotArray;

        private static int updateCounter;

        //..........................................................................
        private static List<MachineId_s> tempMachineIdList;
        private static LobbyJoinFailureEnum lastJoinFailure;
        private static bool triedCreatingLobby;

        //..........................................................................
        public static bool IsMaster
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public static bool IsHost
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public static bool IsClient
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public static bool IsInLobby
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public static bool IsOffline
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public static SessionModeEnum CurrentSessionMode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }
        public static bool IsInMainMenus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public static bool IsInGameSession
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public static bool IsConnecting
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public static int MaxPlayerCountOnline
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public static bool IsPaused
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        //..........................................................................
        // Static members initialization
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static online()
        {
        }

//..........................................................................
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void init_game_states()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void nullify_game_states()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void handle_global_state_change()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void set_new_metagame_global_state(MetaGameGlobalState metaGameState)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void set_player_user_data(MachineControllerPair internalPlayerSlot, PlayerUserData playerUserData)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void remove_client(MachineId_s machineId)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void compact_player_info_array()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void compact_player_slots()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void set_local_player_inputs_to_current_replay_frame()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void update_simulation(bool f_run)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void send_message(MachineId_s targetMachineId, NetworkMessage networkMsg, platform.SendDataTypeEnum sendDataType)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void update_machine_contexts(MachineId_s[] platformMachineArray)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void start_replay_record()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void record_replay_frame(PlayerFrameInputs_s[] playerFrameInputsArray)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void online_add_replay_frame(int frameId, int playerId, PlayerFrameInputs_s playerInputs)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void broadcast_all_player_slots()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void broadcast_message(NetworkMessage msg, platform.SendDataTypeEnum sendDataType = platform.SendDataTypeEnum.reliable)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void set_player_as_local(int playerIndex)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void host_set_online_player_count(int count)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void update_simulation_online()
        {
        }

        //..........................................................................
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void initialize()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void shutdown()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void set_local_player_inputs(int playerId, PlayerFrameInputs_s playerInputs)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void receive_state_changes()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void send_inputs_and_global_state_changes_and_update_game_state()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void start_pause()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void unasign_all_local_controllers()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void assign_controller_to_new_local_player(int controllerIndex)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void unassign_local_controller(int controllerIndex)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void assign_slots_for_host_play_together()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void quit_lobby_and_reset(ResetGameInfo resetGameInfo = null)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void quit_lobby()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void master_assign_local_controller_to_first_player(int controllerIndex)
        {
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void host_start_create_lobby(int maxPlayers, platform.LobbyTypeEnum lobbyType, Dictionary<string, string> info, Action<string> onLobbyCreated = null)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void close_host_lobby()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void master_start_gameplay_session()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void client_start_join_lobby(LobbyId_s lobby)
        {
        }

//..........................................................................
        [Tag(28)]
        public sealed class HostToClientStartGameJoinSequenceMessage : NetworkMessage
        {
            [Tag(1)]
            public string hostName;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public HostToClientStartGameJoinSequenceMessage()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public HostToClientStartGameJoinSequenceMessage(MachineId_s messageSender, LobbyId_s messageSenderLobby)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public sealed override void Execute()
            {
            }
        }

        [Tag(2)]
        public sealed class ClientToHostGameJoinRequest : NetworkMessage
        {
            [Tag(1)]
            public InternalAllPlayerSlots allPlayerSlots;
            [Tag(2)]
            public string version;
            [Tag(3)]
            public string clientName;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ClientToHostGameJoinRequest()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ClientToHostGameJoinRequest(MachineId_s messageSender, LobbyId_s messageSenderLobby)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public sealed override void Execute()
            {
            }
        }

        [Tag(3)]
        public sealed class HostToClientGameJoinRequestResponse : NetworkMessage
        {
            public enum ErrorCode
            {
                success,
                game_is_full,
                game_already_joined,
                version_mismatch
            }

            [Tag(1)]
            public ErrorCode returnCode;
            [Tag(2)]
            public MetaGameGlobalState globalState;
            [Tag(3)]
            public string version;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public HostToClientGameJoinRequestResponse()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public HostToClientGameJoinRequestResponse(MachineId_s messageSender, LobbyId_s messageSenderLobby)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public sealed override void Execute()
            {
            }
        }

        [Tag(4)]
        public sealed class NewAllPlayerSlotsMessage : NetworkMessage
        {
            [Tag(1)]
            public InternalAllPlayerSlots slots;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NewAllPlayerSlotsMessage()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public sealed override void Execute()
            {
            }
        }

        [Tag(11)]
        public sealed class PlayerInputContextArrayMessage : NetworkMessage
        {
            [Tag(1)]
            public List<PlayerFrameInputs_s> inputArray;
            [Tag(2)]
            public int firstFrameId;
            [Tag(3)]
            public int sessionId;
            [Tag(4)]
            public int playerId;
            [Tag(5)]
            public long sentTimestamp;
            [Tag(6)]
            public long receivedTimestamp;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PlayerInputContextArrayMessage()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public sealed override void Execute()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void delayed_execute()
            {
            }
        }

        //..........................................................................
        [Tag(25)]
        public sealed class NewMetaGameGlobalStateMessage : NetworkMessage
        {
            [Tag(1)]
            public MetaGameGlobalState metaGameState;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NewMetaGameGlobalStateMessage()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public sealed override void Execute()
            {
            }
        }

        [Tag(26)]
        public sealed class PlayerUserDataMessage : NetworkMessage
        {
            [Tag(1)]
            public PlayerUserData playerUserData;
            [Tag(2)]
            public MachineControllerPair playerDevice;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PlayerUserDataMessage()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PlayerUserDataMessage(MachineId_s messageSender, LobbyId_s messageSenderLobby)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public sealed override void Execute()
            {
            }
        }

//..........................................................................
        public struct OnlineFrame_s
        {
            [Tag(1)]
            public int sentFrame;
            [Tag(2)]
            public int receivedAllInputsFrame;
            [Tag(3)]
            public int displayedFrame;
            [Tag(4)]
            public int noInputReceivedDuration;
            [Tag(8)]
            public long lastReceivedTimestamp;
            [Tag(9)]
            public long localTimestamp;
            [Tag(10)]
            public long lastRoundTripReceivedTimestamp;
            [Tag(11)]
            public byte simulationUpdateCount;
            [Tag(12)]
            public byte targetLatency;

            public int InputLatency
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
            public int ReceivedDiff
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
            public int DisplayedDiff
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
            public uint PingInMs
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get;
            }
        }
        private static OnlineFrame_s currentFrame;

        //..........................................................................
        [ProtoRootAttribute()]
        public abstract class NetworkMessage
        {
            [Tag(1)]
            public MachineId_s messageSender;
            [Tag(27)]
            public LobbyId_s messageSenderLobby;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public abstract void Execute();

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NetworkMessage()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NetworkMessage(MachineId_s messageSender, LobbyId_s messageSenderLobby)
            {
            }
        }

//..........................................................................
        private static PlayerFrameInputs_s[] tmpInputArray;
    }
}
