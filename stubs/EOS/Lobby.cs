// Stand-in for the Epic Online Services C# SDK, Epic.OnlineServices.Lobby: lobbies kept in memory
// (owner, members, bucket, UTF-8 attributes). Create, modify, search, join and leave answer through
// callbacks run in PlatformInterface.Tick(); members of a lobby are told of joins, leaves and
// updates through the AddNotify handlers. LobbyDetails handles read the lobby as it is now.
// Host migration is not modelled: the owner leaving closes the lobby.
using System;
using System.Collections.Generic;
using System.Linq;
using Epic.OnlineServices.Platform;

namespace Epic.OnlineServices.Lobby
{
    public enum LobbyPermissionLevel
    {
        Publicadvertised = 0,
        Joinviapresence = 1,
    }

    public enum LobbyAttributeVisibility
    {
        Public = 0,
    }

    public enum LobbyMemberStatus
    {
        Joined = 0,
        Left = 1,
        Closed = 5,
    }

    public struct LocalRTCOptions { }

    public struct AttributeDataValue
    {
        public string AsUtf8 { get; set; }
        public long? AsInt64 { get; set; }
        public bool? AsBool { get; set; }
    }

    public struct AttributeData
    {
        public string Key { get; set; }
        public AttributeDataValue Value { get; set; }
    }

    public struct Attribute
    {
        public AttributeData? Data { get; set; }
        public LobbyAttributeVisibility Visibility { get; set; }
    }

    public struct CreateLobbyOptions
    {
        public ProductUserId LocalUserId { get; set; }
        public uint MaxLobbyMembers { get; set; }
        public LobbyPermissionLevel PermissionLevel { get; set; }
        public bool PresenceEnabled { get; set; }
        public string BucketId { get; set; }
        public bool DisableHostMigration { get; set; }
        /// <summary>
        /// This stub ignores this flag, along with PresenceEnabled, DisableHostMigration and
        /// LocalRTCOptions, so no voice room is made. The SDK creates an RTC room for the lobby
        /// when EnableRTCRoom is set.
        /// </summary>
        public bool EnableRTCRoom { get; set; }
        public LocalRTCOptions? LocalRTCOptions { get; set; }
    }

    public struct CreateLobbyCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
        public string LobbyId { get; set; }
    }

    public struct CopyLobbyDetailsHandleOptions
    {
        public string LobbyId { get; set; }
        public ProductUserId LocalUserId { get; set; }
    }

    public struct UpdateLobbyModificationOptions
    {
        public ProductUserId LocalUserId { get; set; }
        public string LobbyId { get; set; }
    }

    public struct UpdateLobbyOptions
    {
        public LobbyModification LobbyModificationHandle { get; set; }
    }

    public struct UpdateLobbyCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
        public string LobbyId { get; set; }
    }

    public struct CreateLobbySearchOptions
    {
        public uint MaxResults { get; set; }
    }

    public struct JoinLobbyOptions
    {
        public LobbyDetails LobbyDetailsHandle { get; set; }
        public ProductUserId LocalUserId { get; set; }
        public bool PresenceEnabled { get; set; }
    }

    public struct JoinLobbyCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
        public string LobbyId { get; set; }
    }

    public struct LeaveLobbyOptions
    {
        public ProductUserId LocalUserId { get; set; }
        public string LobbyId { get; set; }
    }

    public struct LeaveLobbyCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
        public string LobbyId { get; set; }
    }

    public struct AddNotifyLobbyMemberUpdateReceivedOptions { }
    public struct AddNotifyLobbyUpdateReceivedOptions { }
    public struct AddNotifyLobbyMemberStatusReceivedOptions { }

    public struct LobbyMemberUpdateReceivedCallbackInfo
    {
        public ProductUserId TargetUserId { get; set; }
    }

    public struct LobbyUpdateReceivedCallbackInfo
    {
        public object ClientData { get; set; }
        public string LobbyId { get; set; }
    }

    public struct LobbyMemberStatusReceivedCallbackInfo
    {
        public object ClientData { get; set; }
        public string LobbyId { get; set; }
        public ProductUserId TargetUserId { get; set; }
        public LobbyMemberStatus CurrentStatus { get; set; }
    }

    public delegate void OnCreateLobbyCallback(ref CreateLobbyCallbackInfo data);
    public delegate void OnUpdateLobbyCallback(ref UpdateLobbyCallbackInfo data);
    public delegate void OnJoinLobbyCallback(ref JoinLobbyCallbackInfo data);
    public delegate void OnLeaveLobbyCallback(ref LeaveLobbyCallbackInfo data);
    public delegate void OnLobbyMemberUpdateReceivedCallback(ref LobbyMemberUpdateReceivedCallbackInfo data);
    public delegate void OnLobbyUpdateReceivedCallback(ref LobbyUpdateReceivedCallbackInfo data);
    public delegate void OnLobbyMemberStatusReceivedCallback(ref LobbyMemberStatusReceivedCallbackInfo data);

    public sealed class LobbyInterface
    {
        readonly PlatformInterface platform;
        /// <summary>
        /// These handlers are stored but never called, because this stub keeps no member
        /// attributes. The SDK calls them when a lobby member's attributes change.
        /// </summary>
        readonly List<(object clientData, OnLobbyMemberUpdateReceivedCallback callback)> memberUpdateHandlers = new();
        readonly List<(object clientData, OnLobbyUpdateReceivedCallback callback)> lobbyUpdateHandlers = new();
        readonly List<(object clientData, OnLobbyMemberStatusReceivedCallback callback)> memberStatusHandlers = new();
        ulong lastNotificationId;

        internal LobbyInterface(PlatformInterface platform) { this.platform = platform; }

        public void CreateLobby(ref CreateLobbyOptions options, object clientData, OnCreateLobbyCallback completionDelegate)
        {
            var info = new CreateLobbyCallbackInfo { ClientData = clientData, ResultCode = Result.InvalidParameters };
            if (options.LocalUserId != null && options.MaxLobbyMembers > 0)
            {
                var lobby = new LobbyRecord
                {
                    id = EosService.NewId(),
                    owner = options.LocalUserId,
                    bucketId = options.BucketId,
                    maxMembers = options.MaxLobbyMembers,
                    permissionLevel = options.PermissionLevel,
                };
                lobby.members.Add(options.LocalUserId);
                EosService.lobbies[lobby.id] = lobby;
                info.ResultCode = Result.Success;
                info.LobbyId = lobby.id;
            }
            platform.Post(() => completionDelegate(ref info));
        }

        public Result CopyLobbyDetailsHandle(ref CopyLobbyDetailsHandleOptions options, out LobbyDetails outLobbyDetailsHandle)
        {
            outLobbyDetailsHandle = null;
            if (options.LobbyId == null || !EosService.lobbies.TryGetValue(options.LobbyId, out var lobby) || lobby.IndexOf(options.LocalUserId) < 0)
                return Result.NotFound;
            outLobbyDetailsHandle = new LobbyDetails(lobby);
            return Result.Success;
        }

        public Result UpdateLobbyModification(ref UpdateLobbyModificationOptions options, out LobbyModification outLobbyModificationHandle)
        {
            outLobbyModificationHandle = null;
            if (options.LobbyId == null || !EosService.lobbies.TryGetValue(options.LobbyId, out var lobby) || lobby.IndexOf(options.LocalUserId) < 0)
                return Result.NotFound;
            outLobbyModificationHandle = new LobbyModification(lobby, options.LocalUserId);
            return Result.Success;
        }

        public void UpdateLobby(ref UpdateLobbyOptions options, object clientData, OnUpdateLobbyCallback completionDelegate)
        {
            var modification = options.LobbyModificationHandle;
            var info = new UpdateLobbyCallbackInfo { ClientData = clientData, ResultCode = Result.InvalidParameters };
            if (modification != null)
            {
                var lobby = modification.lobby;
                info.LobbyId = lobby.id;
                if (!EosService.lobbies.ContainsKey(lobby.id)) info.ResultCode = Result.NotFound;
                else if (lobby.owner.ToString() != modification.user.ToString()) info.ResultCode = Result.LobbyNotOwner;
                else
                {
                    if (modification.bucketId != null) lobby.bucketId = modification.bucketId;
                    foreach (var (key, value) in modification.attributes) lobby.attributes[key] = value;
                    info.ResultCode = Result.Success;
                    foreach (var member in lobby.members.Where(m => m.ToString() != modification.user.ToString()))
                        EosService.Notify(member, p => p.GetLobbyInterface().RaiseLobbyUpdate(lobby.id));
                }
            }
            platform.Post(() => completionDelegate(ref info));
        }

        public Result CreateLobbySearch(ref CreateLobbySearchOptions options, out LobbySearch outLobbySearchHandle)
        {
            outLobbySearchHandle = null;
            if (options.MaxResults == 0) return Result.InvalidParameters;
            outLobbySearchHandle = new LobbySearch(platform, options.MaxResults);
            return Result.Success;
        }

        public void JoinLobby(ref JoinLobbyOptions options, object clientData, OnJoinLobbyCallback completionDelegate)
        {
            var info = new JoinLobbyCallbackInfo { ClientData = clientData, ResultCode = Result.InvalidParameters };
            var lobby = options.LobbyDetailsHandle?.lobby;
            var user = options.LocalUserId;
            if (lobby != null && user != null)
            {
                info.LobbyId = lobby.id;
                if (!EosService.lobbies.ContainsKey(lobby.id)) info.ResultCode = Result.NotFound;
                else if (lobby.IndexOf(user) >= 0) info.ResultCode = Result.Success;
                else if (lobby.members.Count >= lobby.maxMembers) info.ResultCode = Result.LobbyTooManyPlayers;
                else
                {
                    lobby.members.Add(user);
                    info.ResultCode = Result.Success;
                    foreach (var member in lobby.members.Where(m => m.ToString() != user.ToString()))
                        EosService.Notify(member, p => p.GetLobbyInterface().RaiseMemberStatus(lobby.id, user, LobbyMemberStatus.Joined));
                }
            }
            platform.Post(() => completionDelegate(ref info));
        }

        public void LeaveLobby(ref LeaveLobbyOptions options, object clientData, OnLeaveLobbyCallback completionDelegate)
        {
            var info = new LeaveLobbyCallbackInfo { ClientData = clientData, LobbyId = options.LobbyId, ResultCode = Result.NotFound };
            var user = options.LocalUserId;
            if (options.LobbyId != null && EosService.lobbies.TryGetValue(options.LobbyId, out var lobby) && lobby.IndexOf(user) >= 0)
            {
                lobby.members.RemoveAt(lobby.IndexOf(user));
                var closed = lobby.owner.ToString() == user.ToString();
                if (closed) EosService.lobbies.Remove(lobby.id);
                foreach (var member in lobby.members)
                    EosService.Notify(member, p => p.GetLobbyInterface().RaiseMemberStatus(lobby.id, closed ? member : user,
                        closed ? LobbyMemberStatus.Closed : LobbyMemberStatus.Left));
                info.ResultCode = Result.Success;
            }
            platform.Post(() => completionDelegate(ref info));
        }

        public ulong AddNotifyLobbyMemberUpdateReceived(ref AddNotifyLobbyMemberUpdateReceivedOptions options, object clientData, OnLobbyMemberUpdateReceivedCallback notificationFn)
        {
            memberUpdateHandlers.Add((clientData, notificationFn));
            return ++lastNotificationId;
        }

        public ulong AddNotifyLobbyUpdateReceived(ref AddNotifyLobbyUpdateReceivedOptions options, object clientData, OnLobbyUpdateReceivedCallback notificationFn)
        {
            lobbyUpdateHandlers.Add((clientData, notificationFn));
            return ++lastNotificationId;
        }

        public ulong AddNotifyLobbyMemberStatusReceived(ref AddNotifyLobbyMemberStatusReceivedOptions options, object clientData, OnLobbyMemberStatusReceivedCallback notificationFn)
        {
            memberStatusHandlers.Add((clientData, notificationFn));
            return ++lastNotificationId;
        }

        void RaiseLobbyUpdate(string lobbyId)
        {
            foreach (var (clientData, callback) in lobbyUpdateHandlers.ToArray())
            {
                var info = new LobbyUpdateReceivedCallbackInfo { ClientData = clientData, LobbyId = lobbyId };
                callback(ref info);
            }
        }

        void RaiseMemberStatus(string lobbyId, ProductUserId target, LobbyMemberStatus status)
        {
            foreach (var (clientData, callback) in memberStatusHandlers.ToArray())
            {
                var info = new LobbyMemberStatusReceivedCallbackInfo { ClientData = clientData, LobbyId = lobbyId, TargetUserId = target, CurrentStatus = status };
                callback(ref info);
            }
        }
    }

    public struct LobbyModificationAddAttributeOptions
    {
        public AttributeData? Attribute { get; set; }
        public LobbyAttributeVisibility Visibility { get; set; }
    }

    public struct LobbyModificationSetBucketIdOptions
    {
        public string BucketId { get; set; }
    }

    /// <summary>Collects changes that UpdateLobby applies.</summary>
    public sealed class LobbyModification
    {
        internal readonly LobbyRecord lobby;
        internal readonly ProductUserId user;
        internal string bucketId;
        internal readonly List<(string key, string value)> attributes = new();

        internal LobbyModification(LobbyRecord lobby, ProductUserId user)
        {
            this.lobby = lobby;
            this.user = user;
        }

        public Result AddAttribute(ref LobbyModificationAddAttributeOptions options)
        {
            if (options.Attribute is not AttributeData data || string.IsNullOrEmpty(data.Key)) return Result.InvalidParameters;
            // Only the UTF-8 form is kept, so an Int64 or Bool value is stored as null and the
            // visibility is dropped. The SDK keeps both the value's type and its visibility.
            attributes.Add((data.Key, data.Value.AsUtf8));
            return Result.Success;
        }

        public Result SetBucketId(ref LobbyModificationSetBucketIdOptions options)
        {
            if (string.IsNullOrEmpty(options.BucketId)) return Result.InvalidParameters;
            bucketId = options.BucketId;
            return Result.Success;
        }

        /// <summary>
        /// Does nothing in this stub. In the SDK, Release frees the handle.
        /// </summary>
        public void Release() { }
    }

    public struct LobbyDetailsGetLobbyOwnerOptions { }
    public struct LobbyDetailsCopyInfoOptions { }
    public struct LobbyDetailsGetAttributeCountOptions { }
    public struct LobbyDetailsGetMemberCountOptions { }

    public struct LobbyDetailsCopyAttributeByIndexOptions
    {
        public uint AttrIndex { get; set; }
    }

    public struct LobbyDetailsGetMemberByIndexOptions
    {
        public uint MemberIndex { get; set; }
    }

    public struct LobbyDetailsInfo
    {
        public string LobbyId { get; set; }
        public ProductUserId LobbyOwnerUserId { get; set; }
        public string BucketId { get; set; }
        public uint MaxMembers { get; set; }
        public uint AvailableSlots { get; set; }
    }

    /// <summary>A handle on one lobby; it reads the lobby as it is now.</summary>
    public sealed class LobbyDetails
    {
        internal readonly LobbyRecord lobby;

        internal LobbyDetails(LobbyRecord lobby) { this.lobby = lobby; }

        public ProductUserId GetLobbyOwner(ref LobbyDetailsGetLobbyOwnerOptions options) => lobby.owner;

        public Result CopyInfo(ref LobbyDetailsCopyInfoOptions options, out LobbyDetailsInfo? outLobbyDetailsInfo)
        {
            outLobbyDetailsInfo = new LobbyDetailsInfo
            {
                LobbyId = lobby.id,
                LobbyOwnerUserId = lobby.owner,
                BucketId = lobby.bucketId,
                MaxMembers = lobby.maxMembers,
                AvailableSlots = lobby.maxMembers - (uint)lobby.members.Count,
            };
            return Result.Success;
        }

        public uint GetAttributeCount(ref LobbyDetailsGetAttributeCountOptions options) => (uint)lobby.attributes.Count;

        public Result CopyAttributeByIndex(ref LobbyDetailsCopyAttributeByIndexOptions options, out Attribute? outAttribute)
        {
            outAttribute = null;
            if (options.AttrIndex >= lobby.attributes.Count) return Result.InvalidParameters;
            var (key, value) = lobby.attributes.ElementAt((int)options.AttrIndex);
            outAttribute = new Attribute
            {
                Data = new AttributeData { Key = key, Value = new AttributeDataValue { AsUtf8 = value } },
                Visibility = LobbyAttributeVisibility.Public,
            };
            return Result.Success;
        }

        public uint GetMemberCount(ref LobbyDetailsGetMemberCountOptions options) => (uint)lobby.members.Count;

        public ProductUserId GetMemberByIndex(ref LobbyDetailsGetMemberByIndexOptions options)
            => options.MemberIndex < lobby.members.Count ? lobby.members[(int)options.MemberIndex] : null;

        /// <summary>
        /// Does nothing in this stub. In the SDK, Release frees the handle.
        /// </summary>
        public void Release() { }
    }

    public struct LobbySearchSetParameterOptions
    {
        public AttributeData? Parameter { get; set; }
        public ComparisonOp ComparisonOp { get; set; }
    }

    public struct LobbySearchSetMaxResultsOptions
    {
        public uint MaxResults { get; set; }
    }

    public struct LobbySearchSetLobbyIdOptions
    {
        public string LobbyId { get; set; }
    }

    public struct LobbySearchFindOptions
    {
        public ProductUserId LocalUserId { get; set; }
    }

    public struct LobbySearchFindCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
    }

    public struct LobbySearchGetSearchResultCountOptions { }

    public struct LobbySearchCopySearchResultByIndexOptions
    {
        public uint LobbyIndex { get; set; }
    }

    public delegate void LobbySearchOnFindCallback(ref LobbySearchFindCallbackInfo data);

    /// <summary>
    /// A search by lobby id finds that lobby whatever its permission level; a search by parameters
    /// finds advertised lobbies whose attributes (key "bucket": the bucket id) equal every one given.
    /// </summary>
    public sealed class LobbySearch
    {
        readonly PlatformInterface platform;
        uint maxResults;
        string lobbyId;
        readonly List<(string key, string value)> parameters = new();
        List<LobbyRecord> results = new();

        internal LobbySearch(PlatformInterface platform, uint maxResults)
        {
            this.platform = platform;
            this.maxResults = maxResults;
        }

        public Result SetParameter(ref LobbySearchSetParameterOptions options)
        {
            // The comparison operator is ignored, so every parameter is matched for equality. The
            // SDK applies the given ComparisonOp.
            if (options.Parameter is not AttributeData data || string.IsNullOrEmpty(data.Key)) return Result.InvalidParameters;
            parameters.Add((data.Key, data.Value.AsUtf8));
            return Result.Success;
        }

        public Result SetMaxResults(ref LobbySearchSetMaxResultsOptions options)
        {
            if (options.MaxResults == 0) return Result.InvalidParameters;
            maxResults = options.MaxResults;
            return Result.Success;
        }

        public Result SetLobbyId(ref LobbySearchSetLobbyIdOptions options)
        {
            if (string.IsNullOrEmpty(options.LobbyId)) return Result.InvalidParameters;
            lobbyId = options.LobbyId;
            return Result.Success;
        }

        public void Find(ref LobbySearchFindOptions options, object clientData, LobbySearchOnFindCallback completionDelegate)
        {
            var info = new LobbySearchFindCallbackInfo { ClientData = clientData, ResultCode = options.LocalUserId == null ? Result.InvalidUser : Result.Success };
            platform.Post(() =>
            {
                results = info.ResultCode != Result.Success ? new()
                    : EosService.lobbies.Values.Where(Matches).Take((int)maxResults).ToList();
                completionDelegate(ref info);
            });
        }

        bool Matches(LobbyRecord lobby)
        {
            if (lobbyId != null) return lobby.id == lobbyId;
            return lobby.permissionLevel == LobbyPermissionLevel.Publicadvertised
                && parameters.All(p => p.key == "bucket" ? lobby.bucketId == p.value
                    : lobby.attributes.TryGetValue(p.key, out var v) && v == p.value);
        }

        public uint GetSearchResultCount(ref LobbySearchGetSearchResultCountOptions options) => (uint)results.Count;

        public Result CopySearchResultByIndex(ref LobbySearchCopySearchResultByIndexOptions options, out LobbyDetails outLobbyDetailsHandle)
        {
            outLobbyDetailsHandle = options.LobbyIndex < results.Count ? new LobbyDetails(results[(int)options.LobbyIndex]) : null;
            return outLobbyDetailsHandle == null ? Result.NotFound : Result.Success;
        }

        /// <summary>
        /// Does nothing in this stub. In the SDK, Release frees the search handle.
        /// </summary>
        public void Release() { }
    }
}
