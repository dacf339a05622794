/*
 * Wraps the Epic Online Services SDK in one static class that starts a platform, logs this device
 * into the Connect service, then sends peer-to-peer packets and manages at most one current lobby.
 * Boot initializes the SDK and creates the platform, then LogIn creates a device id and logs in,
 * creating a user when the login finds none. Each success stores the local user id in a shared
 * field and runs OnConnected_Private, which forces relays and subscribes to notifications once.
 * SDK callbacks are delivered from the platform's Tick, so the host must keep calling Tick. Lobby
 * state lives in shared static fields (the current lobby, a cache of found lobbies keyed by id,
 * and a member list) that MakeLobby, JoinLobby, UpdateLobbyMembers and LeaveLobby read and
 * replace.
 */
using System.Collections.Generic;
using System.Linq;
using Epic.OnlineServices;
using Epic.OnlineServices.P2P;
using Epic.OnlineServices.Connect;
using Epic.OnlineServices.Lobby;
using Epic.OnlineServices.Logging;
using Epic.OnlineServices.Platform;
using System.Runtime.CompilerServices;
using System;
using LobbyAttribute = Epic.OnlineServices.Lobby.Attribute;

public static class EOSManager
{
    /// <summary>
    /// Receives every message passed to Log, including forwarded SDK log lines; while it is null,
    /// messages are silently dropped because Log uses a null-conditional invoke.
    /// </summary>
    public static Action<string> LogEvent;

    /// <summary>
    /// Passed to PlatformInterface.Initialize in InitEOSSDK.
    /// </summary>
    public static readonly string ProductName = "<PRODUCT_NAME>";
    public static readonly string ProductVersion = "<PRODUCT_VERSION>";

    /// <summary>
    /// Copied into the platform Options and client credentials in InitEOSSDK before
    /// PlatformInterface.Create.
    /// </summary>
    public static readonly string ProductId = "<EOS_PRODUCT_ID>";
    public static readonly string SandboxId = "<EOS_SANDBOX_ID>";
    public static readonly string DeploymentId = "<EOS_DEPLOYMENT_ID>";
    public static readonly string ClientId = "<EOS_CLIENT_ID>";
    public static readonly string ClientSecret = "<EOS_CLIENT_SECRET>";
    /// <summary>
    /// Used both when creating the search and through SetMaxResults; LookupLobbies warns once
    /// results reach half of it, for example 13 of 25 gives a ratio of 0.52.
    /// </summary>
    public static readonly uint MAX_LOBBY_SEARCH_RESULTS = 25; 
    /// <summary>
    /// Sizes the scratch send buffer; the halving is integer division on the SDK limit, so an odd
    /// limit loses its remainder before 12 is subtracted.
    /// </summary>
    public static readonly uint MAX_PACKET_SIZE = (P2PInterface.MaxPacketSize / 2) - 12;
    
    public static readonly string GAME_SOCKET_ID = "DefaultSocket"; // p2p socket id
    /// <summary>
    /// Set on each created lobby both in CreateLobbyOptions and through SetBucketId, and used as an
    /// equality filter under the "bucket" key in LookupLobbies, so searches only match lobbies made
    /// with the same value.
    /// </summary>
    public static readonly string LOBBY_BUCKET_ID = "GV15698589435645586845";
    /// <summary>
    /// Attribute key that SealCurrentLobby writes with the UTF-8 value "1" and public visibility.
    /// </summary>
    public static readonly string LOBBY_SEALED_KEY = "sealNonce";

    /// <summary>
    /// Every message gets the "[EOS/Log] " prefix, so SDK lines forwarded from InitEOSSDK carry
    /// both that prefix and their own tag.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Log(string message) => LogEvent?.Invoke("[EOS/Log] "+message); 

    /// <summary>
    /// Stays null until Boot gets a platform from Create; the handle properties below dereference
    /// it, so lobby, P2P or login calls before that throw NullReferenceException.
    /// </summary>
    static PlatformInterface platform;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void MustSucceed(Result result, string context = "EOS")
    {
        if (result != Result.AlreadyConfigured && result != Result.Success)
        {
            LastEOSError = result;
            Log(result+": "+context);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Boot(){InitEOSSDK();}

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void InitEOSSDK()
    {
        // Initialize has to run before Create; the zero memory function pointers leave allocation
        // to the SDK's defaults.
        Log("Creating EpicAccountManager..");
        InitializeOptions initializeOptions = new()
        {
            AllocateMemoryFunction = IntPtr.Zero,
            ReallocateMemoryFunction = IntPtr.Zero,
            ReleaseMemoryFunction = IntPtr.Zero,
            ProductName = ProductName,
            ProductVersion = ProductVersion,
        };

        MustSucceed(PlatformInterface.Initialize(ref initializeOptions));

        // Verbose logging for all categories, forwarded through Log with each message's level and
        // category in the tag.
        LoggingInterface.SetLogLevel(LogCategory.AllCategories, LogLevel.Verbose);
        LoggingInterface.SetCallback((ref LogMessage message) =>
        {
            Log($"[EOS/SDK/{message.Level}/{message.Category}] {message.Message}");
        });

        Options options = new()
        {
            ProductId = ProductId,
            SandboxId = SandboxId,
            DeploymentId = DeploymentId,
            ClientCredentials = new ClientCredentials()
            {
                ClientId = ClientId,
                ClientSecret = ClientSecret,
            },
        };

        // Create returns null when it fails; the early return then leaves platform null and LogIn
        // is never started.
        platform = PlatformInterface.Create(ref options);
        if (platform == null)
        {
            Log("Non-Mobile build detected. Please run this on an (emulator) device.");
            return;
        }

        // A repeated Boot makes a new platform, which needs its own notifications.
        subscribedToEOSNotifications = false;
        LogIn();
    }

    /// <summary>
    /// Raised with the local user id string after a login or user creation succeeds.
    /// </summary>
    public static Action<string> OnConnected;

    /// <summary>
    /// Each access asks the platform for its interface again rather than keeping a copy.
    /// </summary>
    static ConnectInterface connectHandle
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => platform.GetConnectInterface();
    }

    static P2PInterface p2pHandle
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => platform.GetP2PInterface();
    }

    static LobbyInterface lobbyHandle
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => platform.GetLobbyInterface();
    }

    /// <summary>
    /// Null until a login callback has set me.
    /// </summary>
    public static string MyEOSID
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => me?.ToString();
    }

    /// <summary>
    /// Holds the latest failing result recorded by MustSucceed; nothing shown resets it to Success.
    /// </summary>
    public static Result LastEOSError
    {
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void OnConnected_Private()
    {
        ForceUsingP2PRelayServer();
        Log("Our EOS ID is " + MyEOSID);
        SubscribeToEOSNotifications();
        OnConnected?.Invoke(MyEOSID);
    }

    /// <summary>
    /// Local product user id, set by the login callbacks and used as LocalUserId in every P2P and
    /// lobby call.
    /// </summary>
    static ProductUserId me;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LogIn()
    {
        CreateDeviceIdOptions options = new()
        {
            DeviceModel = "iOS"
        };

        connectHandle.CreateDeviceId(ref options, null, (ref CreateDeviceIdCallbackInfo info) =>
        {
            if (info.ResultCode != Result.DuplicateNotAllowed)
                MustSucceed(info.ResultCode, "CreateDeviceId");

            LogIntoEOS(new Credentials()
            {
                Token = null,
                Type = ExternalCredentialType.DeviceidAccessToken
            });
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LogIntoEOS(Credentials credentials)
    {
        LoginOptions options = new()
        {
            Credentials = credentials,
            UserLoginInfo = credentials.Type == ExternalCredentialType.DeviceidAccessToken
                ? new UserLoginInfo() { DisplayName = "Player" }
                : null,
        };

        connectHandle.Login(ref options, null, (ref LoginCallbackInfo loginCallbackInfo) =>
        {
            if (loginCallbackInfo.ResultCode == Result.Success)
            {
                Log("Us logging logged in!");
                me = loginCallbackInfo.LocalUserId;

                OnConnected_Private();
            }
            else if (loginCallbackInfo.ResultCode == Result.InvalidUser)
            {
                Log("CONNECTING ... no user yet, creating one");
                CreateUserOptions createUserOptions = new()
                {
                    ContinuanceToken = loginCallbackInfo.ContinuanceToken
                };

                connectHandle.CreateUser(ref createUserOptions, null, (ref CreateUserCallbackInfo createUserCallbackInfo) =>
                {
                    MustSucceed(createUserCallbackInfo.ResultCode, "CreateUser");
                    // On failure me is left unchanged and OnConnected is not raised.
                    if (createUserCallbackInfo.ResultCode != Result.Success) return;

                    Log("CONNECTING ... Dev SUCCESS!"); 
                    me = createUserCallbackInfo.LocalUserId;

                    OnConnected_Private();
                });
            }
            else
            {
                MustSucceed(loginCallbackInfo.ResultCode, "Login");
            }
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Tick()
    {
        // Does nothing when Boot has not produced a platform.
        platform?.Tick();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void OnIncomingPeerConnectionRequest(ref OnIncomingConnectionRequestInfo info)
    {
        AcceptConnectionOptions options = new()
        {
            LocalUserId = me,
            RemoteUserId = info.RemoteUserId,
            SocketId = info.SocketId
        };

        var result = p2pHandle.AcceptConnection(ref options);
        Log($"[EOS] AcceptConnection: {result}");
    }

    /// <summary>
    /// Shared by every send; SendP2PPacket slices it to data.Length, so data longer than
    /// MAX_PACKET_SIZE makes the ArraySegment constructor throw ArgumentException.
    /// </summary>
    static byte[] scratch = new byte[MAX_PACKET_SIZE];

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SendP2PPacket(string theirEOSID, byte[] data, bool reliable = true)
    {
        var packet = new ArraySegment<byte>(scratch, 0, data.Length);
        data.AsSpan().CopyTo(packet);
        ProductUserId targetUserId = null;
        // A null or empty id sends to the owner of the current lobby; with no current lobby the
        // packet is dropped without a log line.
        if (string.IsNullOrEmpty(theirEOSID))
        {
            var lobby = currentLobby;
            if (lobby == null) return;
            LobbyDetailsGetLobbyOwnerOptions ownerOptions = new();
            targetUserId = lobby.details.GetLobbyOwner(ref ownerOptions);
        }            
        else targetUserId = ProductUserId.FromString(theirEOSID);

        // Reliable sends are ordered; unreliable ones are unordered and never delayed.
        SendPacketOptions options = new()
        {
            LocalUserId = me,
            RemoteUserId = targetUserId,
            SocketId = new SocketId() { SocketName = GAME_SOCKET_ID }, 
            Channel = 1,
            Reliability = reliable ? PacketReliability.ReliableOrdered : PacketReliability.UnreliableUnordered,
            AllowDelayedDelivery = false, // only matters if reliability = unreliable
            Data = packet
        };
        
        var result = p2pHandle.SendPacket(ref options);

        // Logs the target, byte count and SendPacket result for every packet.
        Log($"[EOS] SendPacket({targetUserId}, {data.Length} bytes): " + result);
    }

    #region Lobbies Create/Lookup/Join (LFG related)

    /// <summary>
    /// Client-side view of a lobby: details is the SDK details handle, isPublic is true for every
    /// search result, and attributes stays null for lobbies found by id.
    /// </summary>
    public sealed class Lobby
    {
        public string id;
        public LobbyDetails details;
        public bool isPublic;
        public Dictionary<string, string> attributes;
    }

    /// <summary>
    /// Filled by LookupLobbies and keyed by lobby id, so a later result for the same id replaces
    /// the earlier one; JoinLobby checks it before searching by id. Nothing shown removes entries.
    /// </summary>
    static Dictionary<string, Lobby> cachedLobbies = new();

    /// <summary>
    /// The one lobby this client is in, or null; MakeLobby and JoinLobby refuse to act while it is
    /// set.
    /// </summary>
    static Lobby currentLobby;

    /// <summary>
    /// Member ids of the current lobby; LeaveLobby sets it to null and the create and join paths
    /// recreate it on demand.
    /// </summary>
    static List<ProductUserId> usersInCurrentLobby;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MakeLobby(int maxNumberOfMembers = 2, bool publish = false, Dictionary<string, string> attributes = null,
        Action<string> callbackOnLobbyCreated = null, Action callbackOnLobbyCreatedFail = null)
    {
        if (currentLobby != null) 
        {
            callbackOnLobbyCreatedFail?.Invoke();
            return;
        }
        
        CreateLobbyOptions createLobbyOptions = new()
        {
            LocalUserId = me,
            MaxLobbyMembers = (uint)maxNumberOfMembers,
            BucketId = LOBBY_BUCKET_ID,
            DisableHostMigration = true,
            EnableRTCRoom = false,
            LocalRTCOptions = null,
            PermissionLevel = publish ? LobbyPermissionLevel.Publicadvertised : LobbyPermissionLevel.Joinviapresence,
            PresenceEnabled = false,
        };

        LobbyInterface lobbyHandle = platform.GetLobbyInterface();
        lobbyHandle.CreateLobby(ref createLobbyOptions, null, (ref CreateLobbyCallbackInfo createLobbyCallbackInfo) =>  
        {
            MustSucceed(createLobbyCallbackInfo.ResultCode, "Create Lobby Call");
            if (createLobbyCallbackInfo.ResultCode != Result.Success)
            {
                callbackOnLobbyCreatedFail?.Invoke();
                return;
            }

            string lobbyId = createLobbyCallbackInfo.LobbyId;
            // Attributes go in as a separate asynchronous update, so they may not be visible to
            // searches yet when callbackOnLobbyCreated runs below.
            AddAttributesToLobby(lobbyId, attributes);

            CopyLobbyDetailsHandleOptions copyLobbyDetailsHandleOptions = new()
            {
                LobbyId = lobbyId,
                LocalUserId = me
            };
            lobbyHandle.CopyLobbyDetailsHandle(ref copyLobbyDetailsHandleOptions, out LobbyDetails lobbyDetails);

            ClearCurrentLobby();

            currentLobby = new Lobby()
            {
                id = lobbyId,
                details = lobbyDetails,
                isPublic = publish,
                attributes = attributes
            };
            var lobby = currentLobby;

            AcceptConnectionOptions acceptConnectionOptions = new()
            {
                LocalUserId = me,
                RemoteUserId = me,
                SocketId = new SocketId() { SocketName = GAME_SOCKET_ID },
            };

            var result = p2pHandle.AcceptConnection(ref acceptConnectionOptions);
            Log($"[EOS] AcceptConnection in {nameof(MakeLobby)}: {result}");
            
            // The local id added here is discarded when UpdateLobbyMembers clears the list and
            // refills it from the details handle.
            usersInCurrentLobby ??= new();
            usersInCurrentLobby.Add(me);

            UpdateLobbyMembers();

            Log("Created lobby with id " + lobby.id);

            // Receives the new lobby id.
            callbackOnLobbyCreated?.Invoke(lobby.id);
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SealCurrentLobby()
    {
        if (currentLobby == null) return;
        
        Log("Sealing lobby..");

        var op = new UpdateLobbyModificationOptions()
        {
            LocalUserId = me,
            LobbyId = currentLobby.id
        };
        var res = lobbyHandle.UpdateLobbyModification(ref op, out LobbyModification modificationHandle);
        MustSucceed(res, nameof(SealCurrentLobby));
        if (res != Result.Success) return;

        var attributeOptions = new LobbyModificationAddAttributeOptions()
        {
            Attribute = new AttributeData()
            {
                Key = LOBBY_SEALED_KEY,
                Value = new AttributeDataValue() { AsUtf8 = "1" }
            },
            Visibility = LobbyAttributeVisibility.Public
        };
        MustSucceed(modificationHandle.AddAttribute(ref attributeOptions), LOBBY_SEALED_KEY);

        var updateOptions = new UpdateLobbyOptions()
        {
            LobbyModificationHandle = modificationHandle
        };
        lobbyHandle.UpdateLobby(ref updateOptions, null, (ref UpdateLobbyCallbackInfo updateLobbyCallbackInfo) =>
        {
            MustSucceed(updateLobbyCallbackInfo.ResultCode, "Seal Lobby");
        });
        modificationHandle.Release();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void AddAttributesToLobby(string recentCreateLobbyCallbackInfoLobbyId, Dictionary<string, string> attributes = null)
    {
        LobbyModification lobbyModificationHandle;

        {
            var op = new UpdateLobbyModificationOptions()
            {
                LocalUserId = me,
                LobbyId = recentCreateLobbyCallbackInfoLobbyId
            };

            var res = lobbyHandle.UpdateLobbyModification(ref op, out lobbyModificationHandle);

            MustSucceed(res, nameof(AddAttributesToLobby));
            if (res != Result.Success) return;
        }

        Log("Adding attributes..");
        Log("Setting bucket id attribute..");
        {
            var op = new LobbyModificationSetBucketIdOptions()
            {
                BucketId = LOBBY_BUCKET_ID
            };

            var res = lobbyModificationHandle.SetBucketId(ref op);

            MustSucceed(res);            
        }

        if (attributes == null)
        {
            Log("Cannot add attributes - null");
        }
        else
        {
            Log("Attributes: " + string.Join(", ", attributes.Select(kv => kv.Key + "=" + kv.Value)));

            foreach (var (key, value) in attributes)
            {
                var op = new LobbyModificationAddAttributeOptions()
                {
                    Attribute = new AttributeData()
                    {
                        Key = key,
                        Value = new AttributeDataValue() { AsUtf8 = value }
                    },
                    Visibility = LobbyAttributeVisibility.Public
                };

                MustSucceed(lobbyModificationHandle.AddAttribute(ref op), key);
            }
        }
    
        Log("Finalising..");
        {
            var op = new UpdateLobbyOptions()
            {
                LobbyModificationHandle = lobbyModificationHandle
            };
            lobbyHandle.UpdateLobby(ref op, null, (ref UpdateLobbyCallbackInfo updateLobbyCallbackInfo) =>
            {
                MustSucceed(updateLobbyCallbackInfo.ResultCode, "Create Lobby");
            });
        }
        lobbyModificationHandle.Release();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LookupLobbies(Dictionary<string, string> attributes = null, Action<Lobby[]> callbackOnFoundLobbies = null)
    {
        CreateLobbySearchOptions createLobbySearchOptions = new()
        {
            MaxResults = MAX_LOBBY_SEARCH_RESULTS,
        };

        LobbyInterface lobbyHandle = platform.GetLobbyInterface();
        var result = lobbyHandle.CreateLobbySearch(ref createLobbySearchOptions, out LobbySearch lobbySearch);

        MustSucceed(result, "Create Lobby Search Call");
        
        {
            var setBucketId = new LobbySearchSetParameterOptions()
            {
                ComparisonOp = ComparisonOp.Equal,
                Parameter = new AttributeData()
                {
                    Key = "bucket",
                    Value = new AttributeDataValue() { AsUtf8 = LOBBY_BUCKET_ID }
                },
            };

            var res = lobbySearch.SetParameter(ref setBucketId);
            
            Log("SetBucketId: " + res);
        }
        
        {
            var o = new LobbySearchSetMaxResultsOptions()
            {
                MaxResults = MAX_LOBBY_SEARCH_RESULTS
            };
            var res = lobbySearch.SetMaxResults(ref o);
            Log("SetMaxResults: " + res);
        }

        foreach (var (key, value) in attributes ?? new())
        {
            LobbySearchSetParameterOptions setParameterOptions = new()
            {
                ComparisonOp = ComparisonOp.Equal,
                Parameter = new AttributeData()
                {
                    Key = key,
                    Value = new AttributeDataValue() { AsUtf8 = value },
                },
            };

            Result res = lobbySearch.SetParameter(ref setParameterOptions);
            Log($"lobbySearch.SetParameter2({key}={value}): " + res);
        }

        {
            var o = new LobbySearchFindOptions()
            {
                LocalUserId = me,
            };
            
            Log("We are finding lobby(ies) now!");
            lobbySearch.Find(ref o, null,
                (ref LobbySearchFindCallbackInfo lobbySearchFindCallbackInfo) =>
                {
                    // A failed Find is recorded but not returned from; the count is still read and
                    // the callback still runs.
                    MustSucceed(lobbySearchFindCallbackInfo.ResultCode, "Find Lobbies");
                    
                    Log("We found lobby(s)!! Get Details Now!");
                    List<Lobby> lobbies = new();
                    var searchResults = new LobbySearchGetSearchResultCountOptions();
                    var resultCount = lobbySearch.GetSearchResultCount(ref searchResults);
                    {
                        var fillRatio = ((float)resultCount) / ((float)MAX_LOBBY_SEARCH_RESULTS);
                        if (fillRatio >= 0.5f) Log($"#~~ WARNING! We may have too many lobbies ({resultCount}/{MAX_LOBBY_SEARCH_RESULTS}) in our search, and may be missing them ~~#");
                    }
                    
                    // Each index needs both CopySearchResultByIndex and CopyInfo to succeed before
                    // it becomes a Lobby; other indexes are logged and skipped.
                    for (int i = 0; i < (int)resultCount; i++)
                    {
                        Log("~~ Iter " + i);

                        LobbySearchCopySearchResultByIndexOptions copySearchResultByIndexOptions = new()
                        {
                            LobbyIndex = (uint)i
                        };

                        Result result = lobbySearch.CopySearchResultByIndex(ref copySearchResultByIndexOptions, out LobbyDetails lobbyDetailsInterface);
                        if (result == Result.Success)
                        {
                            Log("We do indeed have details!!");

                            LobbyDetailsCopyInfoOptions copyInfoOptions = new();

                            Result result1 = lobbyDetailsInterface.CopyInfo(ref copyInfoOptions, out LobbyDetailsInfo? lobbyDetailsInfo);
                            if (result1 == Result.Success)
                            {
                                Log("AND we also have the info!!");

                                LobbyDetailsGetAttributeCountOptions options = new();
                                Dictionary<string, string> lobbyAttributes = new();

                                var count = lobbyDetailsInterface.GetAttributeCount(ref options);
                                for (uint j = 0; j < count; j++)
                                {
                                    var copyAttributeOptions = new LobbyDetailsCopyAttributeByIndexOptions { AttrIndex = j };
                                    var res = lobbyDetailsInterface.CopyAttributeByIndex(ref copyAttributeOptions, out LobbyAttribute? a);
                                    // A failed copy or an attribute without data throws inside the
                                    // SDK callback, which ends the loop before the search handle
                                    // is released and before callbackOnFoundLobbies runs.
                                    if (res != Result.Success) throw new Exception($"Non .Success result from {nameof(lobbyDetailsInterface.CopyAttributeByIndex)}: {res}");
                                    if (a is LobbyAttribute r && r.Data.HasValue)
                                    {
                                        Log($"Data is {r.Data.Value.Key}={r.Data.Value.Value.AsUtf8} ({r.Data.Value.Value.AsInt64.GetValueOrDefault()} as Int64, {r.Data.Value.Value.AsBool.GetValueOrDefault()} as bool)");
                                        // Only the UTF-8 form is kept, and a repeated key keeps
                                        // its last value.
                                        lobbyAttributes[r.Data.Value.Key] = r.Data.Value.Value.AsUtf8;
                                    }
                                    else throw new Exception($"no attribute for index {j}");
                                }

                                string lobbyId = lobbyDetailsInfo.Value.LobbyId;
                                Log("Lobby Found! LOBBY ID=" + lobbyId);

                                var lobby = new Lobby()
                                {
                                    id = lobbyId,
                                    details = lobbyDetailsInterface,
                                    isPublic = true,
                                    attributes = lobbyAttributes,
                                };
                                // The details handle stays owned by the cached Lobby and is later
                                // passed to JoinLobby2.
                                cachedLobbies[lobbyId] = lobby;
                                lobbies.Add(lobby);
                            }
                            else
                            {
                                // Released here only because no Lobby keeps this handle.
                                lobbyDetailsInterface.Release();
                                Log("CopyInfo: " + result1);
                            }
                        }
                        else
                            Log("CopySearchResultByIndex: " + result);
                    }
                    
                    // Releasing the search leaves the copied details handles held by the Lobby
                    // objects.
                    lobbySearch.Release();
                    callbackOnFoundLobbies?.Invoke(lobbies.ToArray());
                }
            );
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LookupLobbyById(string id, Action<Lobby> callbackOnFoundLobby = null)
    {
        CreateLobbySearchOptions createLobbySearchOptions = new()
        {
            MaxResults = 1
        };

        LobbyInterface lobbyHandle = platform.GetLobbyInterface();
        var result = lobbyHandle.CreateLobbySearch(ref createLobbySearchOptions, out LobbySearch lobbySearch);

        MustSucceed(result);

        LobbySearchSetLobbyIdOptions setLobbyIdOptions = new()
        {
            LobbyId = id
        };

        result = lobbySearch.SetLobbyId(ref setLobbyIdOptions);
        
        MustSucceed(result);
        
        LobbySearchFindOptions lobbySearchFindOptions = new()
        {
            LocalUserId = me,
        };

        lobbySearch.Find(ref lobbySearchFindOptions, null,
            (ref LobbySearchFindCallbackInfo info) =>
            {
                MustSucceed(info.ResultCode);

                LobbySearchGetSearchResultCountOptions getSearchResultCountOptions = new();
                var count = lobbySearch.GetSearchResultCount(ref getSearchResultCountOptions);

                if (count == 0)
                {
                    callbackOnFoundLobby?.Invoke(null);
                    lobbySearch.Release();
                    return;
                }

                LobbySearchCopySearchResultByIndexOptions copySearchResultByIndexOptions = new()
                {
                    LobbyIndex = 0
                };

                Result result = lobbySearch.CopySearchResultByIndex(ref copySearchResultByIndexOptions, out LobbyDetails lobbyDetailsInterface);
                if (result == Result.Success)
                {
                    Log("We have details!!");

                    LobbyDetailsCopyInfoOptions copyInfoOptions = new();
                    Result result1 = lobbyDetailsInterface.CopyInfo(ref copyInfoOptions, out LobbyDetailsInfo? lobbyDetailsInfo);
                    if (result1 == Result.Success)
                    {
                        Log("AND we also have the info!!");
                        Log("Lobby Found!");

                        callbackOnFoundLobby?.Invoke(new Lobby()
                        {
                            id = lobbyDetailsInfo.Value.LobbyId,
                            details = lobbyDetailsInterface,
                            isPublic = true,
                        });
                    }
                    else
                    {
                        Log("CopyInfo: " + result1);
                        callbackOnFoundLobby?.Invoke(null);
                    }
                }
                else
                {
                    Log("CopySearchResultByIndex: " + result);
                    callbackOnFoundLobby?.Invoke(null);
                }

                lobbySearch.Release();
            }
        );
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void JoinLobby2(Lobby lobbyToJoin, Action<bool> callbackOnLobbyJoined)
    {
        Log("joining LOBBY: " + lobbyToJoin.id);

        JoinLobbyOptions joinLobbyOptions = new()
        {
            LobbyDetailsHandle = lobbyToJoin.details,
            LocalUserId = me,
            PresenceEnabled = false
        };

        lobbyHandle.JoinLobby(ref joinLobbyOptions, null, (ref JoinLobbyCallbackInfo joinLobbyCallbackInfo) =>
        {
            MustSucceed(joinLobbyCallbackInfo.ResultCode, "Join Lobby");
            CopyLobbyDetailsHandleOptions copyLobbyDetailsHandleOptions = new()
            {
                LobbyId = lobbyToJoin.id,
                LocalUserId = me
            };

            Result result = platform.GetLobbyInterface().CopyLobbyDetailsHandle(ref copyLobbyDetailsHandleOptions, out LobbyDetails lobbyDetailsInterface);
            if (result == Result.Success)
            {
                Log("We have details!!");

                // A different current lobby is left first; when the same id is already current the
                // method returns without calling callbackOnLobbyJoined.
                if (currentLobby != null && currentLobby.id != lobbyToJoin.id)
                    LeaveLobby();
                else if (currentLobby != null) 
                    return; // do nothing we are already in this one

                lobbyToJoin.details = lobbyDetailsInterface;

                usersInCurrentLobby ??= new();
                usersInCurrentLobby.Add(me);

                LobbyDetailsGetLobbyOwnerOptions ownerOptions = new();
                // Accepts connections from the lobby owner on the game socket, the same peer
                // SendP2PPacket targets when given an empty id.
                AcceptConnectionOptions acceptConnectionOptions = new()
                {
                    LocalUserId = me,
                    RemoteUserId = lobbyToJoin.details.GetLobbyOwner(ref ownerOptions),
                    SocketId = new SocketId() { SocketName = GAME_SOCKET_ID },
                };

                var res = p2pHandle.AcceptConnection(ref acceptConnectionOptions);
                Log($"[EOS] AcceptConnection in {nameof(JoinLobby)}: {res}");

                // Stores a new Lobby rather than the passed object, copying its fields including
                // the details handle replaced above.
                currentLobby = new Lobby()
                {
                    id = lobbyToJoin.id,
                    isPublic = lobbyToJoin.isPublic,
                    details = lobbyToJoin.details,
                    attributes = lobbyToJoin.attributes
                };
                
                UpdateLobbyMembers();
                
                callbackOnLobbyJoined?.Invoke(true);
            }
            else
            {
                Log("CopyInfo: " + result);
                callbackOnLobbyJoined?.Invoke(false);
            }
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void JoinLobby(string lobbyId, Action<bool> callbackOnLobbyJoined = null)
    {
        if (currentLobby != null)
        {
            return;
        }

        if (cachedLobbies.TryGetValue(lobbyId, out Lobby value))
        {
            Log("Cached!");
            JoinLobby2(value, callbackOnLobbyJoined);
            return;
        }

        LookupLobbyById(lobbyId, lobby =>
        {
            if (lobby == null)
            {
                Log("No lobby found with id " + lobbyId);
                callbackOnLobbyJoined?.Invoke(false);
                return;
            }

            JoinLobby2(lobby, callbackOnLobbyJoined);
        });
    }
    
    /// <summary>
    /// Stores the SetRelayControl outcome; it is not logged or read elsewhere in this class.
    /// </summary>
    static Result relayControlResult;
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void ForceUsingP2PRelayServer()
    {
        SetRelayControlOptions opts = new()
        {
            RelayControl = RelayControl.ForceRelays
        };
        
        relayControlResult = p2pHandle.SetRelayControl(ref opts);
    }
    
    /// <summary>
    /// Guards against subscribing twice; InitEOSSDK resets it for a new platform.
    /// </summary>
    static bool subscribedToEOSNotifications = false;
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void SubscribeToEOSNotifications()
    {
        if (subscribedToEOSNotifications) return;
        subscribedToEOSNotifications = true;

        AddNotifyPeerConnectionRequestOptions opt = new()
        {
            LocalUserId = me,
            SocketId = new SocketId() { SocketName = GAME_SOCKET_ID }
        };
        var res = p2pHandle.AddNotifyPeerConnectionRequest(ref opt, null, OnIncomingPeerConnectionRequest);
        Log("SubscribeToEOSNotifications: " + res);

        AddNotifyAuthExpirationOptions authExpirationOptions = new();
        connectHandle.AddNotifyAuthExpiration(ref authExpirationOptions, null, (ref AuthExpirationCallbackInfo data) =>
        {
            Log("Auth is expiring, logging in again..");
            LogIn();
        });

        AddNotifyLobbyMemberUpdateReceivedOptions memberUpdateOptions = new();
        lobbyHandle.AddNotifyLobbyMemberUpdateReceived(ref memberUpdateOptions, null, (ref LobbyMemberUpdateReceivedCallbackInfo info) =>
        {
            Log($"Lobby member updated: {info.TargetUserId}");
        });

        AddNotifyLobbyUpdateReceivedOptions lobbyUpdateOptions = new();
        lobbyHandle.AddNotifyLobbyUpdateReceived(ref lobbyUpdateOptions, null, (ref LobbyUpdateReceivedCallbackInfo info) =>
        {
            Log($"Lobby updated: {info.LobbyId}");
        });

        AddNotifyLobbyMemberStatusReceivedOptions memberStatusOptions = new();
        lobbyHandle.AddNotifyLobbyMemberStatusReceived(ref memberStatusOptions, null, (ref LobbyMemberStatusReceivedCallbackInfo info) =>
        {
            Log($"Lobby member {info.TargetUserId}: {info.CurrentStatus}");
            if (currentLobby != null && currentLobby.id == (string)info.LobbyId) UpdateLobbyMembers();
        });
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RefreshLobbyDetails()
    {
        if (currentLobby == null)
        {
            Log("Cant refresh, no current lobby!");
            return;
        }

        LobbyDetailsCopyInfoOptions copyInfoOptions = new();
        Result result = currentLobby.details.CopyInfo(ref copyInfoOptions, out _);
        if (result != Result.Success) Log($"RefreshLobbyDetails: {result}");
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void UpdateLobbyMembers()
    {
        LobbyDetailsGetMemberCountOptions option = new();
        var count = currentLobby.details.GetMemberCount(ref option);
        Log($"The lobby '{currentLobby.id}' has {count} members not counting us (probably)!");
        
        LobbyDetailsGetMemberByIndexOptions options = new();
        
        usersInCurrentLobby ??= new();
        usersInCurrentLobby.Clear();
        for (uint i = 0; i < count; i++) 
        {
            options.MemberIndex = i;
        
            var eId = currentLobby.details.GetMemberByIndex(ref options);
            Log($"member[{i}]: " + eId);

            for (int j2 = 0; j2 < usersInCurrentLobby.Count; j2++)
            {
                var oldID = usersInCurrentLobby[j2].ToString();
                if (eId.ToString() == oldID)
                {
                    Log((usersInCurrentLobby.Count == 0 ? "First member" : "Duplicate members") + "? we should be fine.. Weird. Cnt: " + usersInCurrentLobby.Count+" | Tried to remove old member & not us? " + ((me.ToString()!=oldID)?"got us! :)": "Didnt get us - WUT yk"));
                    usersInCurrentLobby.RemoveAt(j2);
                    j2--;
                }
            }
            
            usersInCurrentLobby.Add(eId);
        }

        Log("Lobby members: " + string.Join(", ", usersInCurrentLobby.Select(u => u.ToString())));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LeaveLobby()
    {
        if (currentLobby == null)
        {
            Log("Cant leave, no current lobby!");
            return;
        }

        if (usersInCurrentLobby != null) foreach (var eId in usersInCurrentLobby)
        {
            CloseConnectionOptions options = new()
            {
                LocalUserId = me,
                RemoteUserId = eId,
                SocketId = new SocketId() { SocketName = GAME_SOCKET_ID }
            };

            var result = p2pHandle.CloseConnection(ref options);
            Log($"[EOS] CloseConnection: " + result);
        }
        usersInCurrentLobby = null;

        LeaveLobbyOptions leaveLobbyOptions = new()
        {
            LocalUserId = me,
            LobbyId = currentLobby.id
        };
        lobbyHandle.LeaveLobby(ref leaveLobbyOptions, null, (ref LeaveLobbyCallbackInfo leaveLobbyCallbackInfo) =>
        {
            MustSucceed(leaveLobbyCallbackInfo.ResultCode, "Leave Lobby");
            ClearCurrentLobby();
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void ClearCurrentLobby()
    {
        currentLobby = null;
    }

    #endregion
}
