/*
 * Runs the game's EOS, Game Center, StoreKit purchase and online slot code through those
 * libraries' interfaces. The EOS and Game Center sign-ins live in static state, so BootEos and
 * SignInToGameCenter only do their setup the first time, and later tests reuse it. Tick pumps
 * EOSManager, and a second platform when one is given, six times, so callbacks queued by a call
 * have run before the asserts. RemotePlayer logs in a second platform and user that act as another
 * device in the lobby and P2P tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib;
using Epic.OnlineServices;
using Epic.OnlineServices.Connect;
using Epic.OnlineServices.Lobby;
using Epic.OnlineServices.P2P;
using Epic.OnlineServices.Platform;
using GameKit;
using StoreKit;
using Xunit;

namespace BeatThemAll.Tests
{
    // The game's startup boots EOS and Game Center too: not in parallel with the game state tests.
    [Collection("game state")]
    public class PlatformTests
    {
        // EOSManager and iOSServices are static: the process boots and signs in once.
        static int connectedCount;
        /// <summary>
        /// The id from the most recent OnConnected call, compared against MyEOSID.
        /// </summary>
        static string connectedId;
        /// <summary>
        /// Collects every message EOSManager logs; a test clears it before looking for a single
        /// entry.
        /// </summary>
        static readonly List<string> eosLog = new();

        static void Tick(PlatformInterface other = null)
        {
            // Six rounds that tick both sides in each round, so exchanges between the two
            // platforms can go back and forth.
            for (int i = 0; i < 6; i++)
            {
                EOSManager.Tick();
                other?.Tick();
            }
        }

        static void BootEos()
        {
            // A handler already attached means boot has run in this process, so it is not repeated
            // and handlers are not added twice.
            if (EOSManager.OnConnected != null) return;
            EOSManager.OnConnected += id => { connectedCount++; connectedId = id; };
            EOSManager.LogEvent += eosLog.Add;
            EOSManager.Boot();
            Tick();
        }

        /// <summary>Another player's device, logged in through the stand-in service directly.</summary>
        static (PlatformInterface platform, ProductUserId user) RemotePlayer()
        {
            var options = new Options();
            // A separate platform from EOSManager's, so it gets its own logged-in user.
            var platform = PlatformInterface.Create(ref options);
            var connect = platform.GetConnectInterface();
            var device = new CreateDeviceIdOptions { DeviceModel = "Remote" };
            // A device id is created before the device-token login. Its result is ignored.
            connect.CreateDeviceId(ref device, null, (ref CreateDeviceIdCallbackInfo info) => { });
            ProductUserId user = null;
            var login = new LoginOptions
            {
                Credentials = new Credentials { Type = ExternalCredentialType.DeviceidAccessToken },
                UserLoginInfo = new UserLoginInfo { DisplayName = "Remote" },
            };
            // Login returns a continuance token, and a user is created from it. user stays null
            // until the ticks below run both callbacks.
            connect.Login(ref login, null, (ref LoginCallbackInfo info) =>
            {
                var create = new CreateUserOptions { ContinuanceToken = info.ContinuanceToken };
                connect.CreateUser(ref create, null, (ref CreateUserCallbackInfo created) => user = created.LocalUserId);
            });
            for (int i = 0; i < 3; i++) platform.Tick();
            return (platform, user);
        }

        static string[] Members(LobbyDetails details)
        {
            var count = new LobbyDetailsGetMemberCountOptions();
            // Member ids as strings, in index order. A lobby with no members gives an empty array.
            return Enumerable.Range(0, (int)details.GetMemberCount(ref count)).Select(i =>
            {
                var o = new LobbyDetailsGetMemberByIndexOptions { MemberIndex = (uint)i };
                return details.GetMemberByIndex(ref o).ToString();
            }).ToArray();
        }

        [Fact]
        public void Eos_DeviceUserLogsIn_AndLogsInAgainWhenAuthExpires()
        {
            BootEos();
            Assert.NotNull(EOSManager.MyEOSID);
            Assert.Equal(EOSManager.MyEOSID, connectedId);
            var before = connectedCount;

            // Forces the auth to expire. After ticking, EOSManager must log in again: the
            // connected count goes up by one and the id stays the same.
            ConnectInterface.ExpireAuthentication();
            Tick();

            Assert.Equal(before + 1, connectedCount);
            Assert.Equal(connectedId, EOSManager.MyEOSID);
        }

        [Fact]
        public void Eos_HostedLobby_IsSealed_Found_WithAttributes_AndGoneAfterLeave()
        {
            BootEos();
            var attributes = new Dictionary<string, string> { { "stage", "host-test" } };
            string created = null;
            // Creates a lobby for 2 with stage=host-test. Its id only arrives through the callback
            // once ticked.
            EOSManager.MakeLobby(2, true, attributes, id => created = id);
            Tick();
            Assert.NotNull(created);

            EOSManager.SealCurrentLobby();
            Tick();
            EOSManager.Lobby[] found = null;
            // The search matches on the stage attribute and the sealed key "1" after sealing. It
            // must find the created lobby, with the local user as the only member.
            EOSManager.LookupLobbies(new() { { "stage", "host-test" }, { EOSManager.LOBBY_SEALED_KEY, "1" } }, l => found = l);
            Tick();
            var lobby = Assert.Single(found);
            Assert.Equal(created, lobby.id);
            Assert.Equal("host-test", lobby.attributes["stage"]);
            Assert.Equal(new[] { EOSManager.MyEOSID }, Members(lobby.details));

            EOSManager.LeaveLobby();
            Tick();
            // After leaving, the same search returns an empty array, not null.
            EOSManager.LookupLobbies(attributes, l => found = l);
            Tick();
            Assert.Empty(found);
        }

        [Fact]
        public void Eos_JoinsLobbyById_SendsToOwner_AcceptsPeers_AndLeaves()
        {
            BootEos();
            var (host, hostUser) = RemotePlayer();
            var lobbies = host.GetLobbyInterface();
            // The host's lobby uses EOSManager's bucket id so that EOSManager can join it by id.
            var create = new CreateLobbyOptions { LocalUserId = hostUser, MaxLobbyMembers = 3, BucketId = EOSManager.LOBBY_BUCKET_ID };
            string lobbyId = null;
            lobbies.CreateLobby(ref create, null, (ref CreateLobbyCallbackInfo info) => lobbyId = info.LobbyId);
            host.Tick();

            bool? joined = null;
            EOSManager.JoinLobby(lobbyId, ok => joined = ok);
            // The host is ticked together with EOSManager so the join completes on both sides.
            Tick(host);
            Assert.True(joined);
            // The host's copy of the details lists both members, host first.
            var copy = new CopyLobbyDetailsHandleOptions { LobbyId = lobbyId, LocalUserId = hostUser };
            lobbies.CopyLobbyDetailsHandle(ref copy, out var details);
            Assert.Equal(new[] { hostUser.ToString(), EOSManager.MyEOSID }, Members(details));

            // A null target is the lobby owner; the host reads it once it accepts us.
            EOSManager.SendP2PPacket(null, new byte[] { 1, 2, 3 });
            var p2p = host.GetP2PInterface();
            var accept = new AcceptConnectionOptions { LocalUserId = hostUser, RemoteUserId = ProductUserId.FromString(EOSManager.MyEOSID), SocketId = new SocketId { SocketName = EOSManager.GAME_SOCKET_ID } };
            Assert.Equal(Result.Success, p2p.AcceptConnection(ref accept));
            // 1170 is both the receive limit and the buffer size. Only the first size bytes are
            // compared.
            var receive = new ReceivePacketOptions { LocalUserId = hostUser, MaxDataSizeBytes = 1170 };
            ProductUserId from = null;
            SocketId socket = default;
            var buffer = new byte[1170];
            Assert.Equal(Result.Success, p2p.ReceivePacket(ref receive, ref from, ref socket, out var channel, buffer, out var size));
            Assert.Equal(EOSManager.MyEOSID, from.ToString());
            Assert.Equal(new byte[] { 1, 2, 3 }, buffer.Take((int)size));

            // A peer we have not accepted yet asks to connect: the request is accepted.
            var (peer, peerUser) = RemotePlayer();
            var send = new SendPacketOptions { LocalUserId = peerUser, RemoteUserId = ProductUserId.FromString(EOSManager.MyEOSID), SocketId = new SocketId { SocketName = EOSManager.GAME_SOCKET_ID }, Data = new byte[] { 9 } };
            peer.GetP2PInterface().SendPacket(ref send);
            // Cleared just before ticking so the assert only sees entries from this tick, where
            // EOSManager accepts the peer's connection.
            eosLog.Clear();
            Tick();
            Assert.Contains("[EOS/Log] [EOS] AcceptConnection: Success", eosLog);

            EOSManager.LeaveLobby();
            Tick(host);
            // The details handle was copied before the leave yet shows only the host afterwards.
            Assert.Equal(new[] { hostUser.ToString() }, Members(details));
        }

        static void SignInToGameCenter()
        {
            var condition = new MobileServicesSignInCondition();
            // The locked state is only checked before the first sign-in in this process: the
            // condition is false and gives a non-empty reason. Init then signs in.
            if (!iOSServices.IsSignedIn)
            {
                Assert.False(condition.internal_evaluate());
                Assert.False(string.IsNullOrEmpty(condition.get_locked_reason()));
                iOSServices.Init();
            }
            Assert.True(condition.internal_evaluate());
        }

        [Fact]
        public void GameCenter_SignsIn_AndUnlocksAnAchievementOnce()
        {
            SignInToGameCenter();
            Assert.Equal("Player", iOSServices.MyGamerDisplayName);
            var before = GKAchievement.ReportedCount;

            iOSServices.UnlockAchievement("stage1_clear");
            // Unlocking the same id twice reports only once, so the count goes up by one, and the
            // achievement loads back at 100 percent.
            iOSServices.UnlockAchievement("stage1_clear");

            Assert.Equal(before + 1, GKAchievement.ReportedCount);
            GKAchievement[] loaded = null;
            GKAchievement.LoadAchievements((a, e) => loaded = a);
            Assert.Equal(100, loaded.Single(a => a.Identifier == "stage1_clear").PercentComplete);
        }

        [Fact]
        public void GameCenter_PostedScore_IsFetchedForGlobalAndFriends()
        {
            SignInToGameCenter();
            iOSServices.PostScoreToLeaderboard("survival", 300);
            // Posts 300 and then 500. Both the global and the friends board fetched afterwards
            // hold only the 500 entry, and the local player's name is cached by player id.
            iOSServices.PostScoreToLeaderboard("survival", 500);

            iOSServices.FetchLeaderboard("survival", 0, true);
            iOSServices.FetchLeaderboard("survival", 1, false);

            foreach (var board in new[] { iOSServices.GlobalLeaderboards["survival"], iOSServices.FriendsLeaderboards["survival"] })
            {
                Assert.True(board.IsReady);
                Assert.False(board.Error);
                Assert.Equal(500, Assert.Single(board.Scores).Value);
            }
            Assert.Equal("Player", iOSServices.PlayerDisplayNamesCache[GKLocalPlayer.LocalPlayer.PlayerID]);
        }

        [Fact]
        public void GameCenter_AcceptedInvite_IsPassedToAcceptedJoinLobby()
        {
            SignInToGameCenter();
            string lobby = null;
            iOSServices.acceptedJoinLobby = id => lobby = id;

            // The invite's number is handed to acceptedJoinLobby as its decimal string, so 4242
            // becomes "4242".
            GKLocalPlayer.LocalPlayer.ReceiveInvite(new GKInvite(new GKPlayer(), 4242));

            Assert.Equal("4242", lobby);
        }

        [Fact]
        public void Purchases_RestoreReportsOnlyWhatTheAccountOwns()
        {
            var manager = new iOSPurchaseManager();
            string[] restored = null;
            // The error callback throws, so any failure fails the test. With nothing bought, the
            // result is an empty array, not null.
            manager.RestoreCompletedPurchases(skus => restored = skus, e => throw new Exception("restore failed"));
            Assert.Empty(restored);

            SKPaymentQueue.DefaultQueue.RecordPurchase(iOSPurchaseManager.SKU_MRXNIGHTMARE);
            string[] completed = null;
            manager.OnPurchaseComplete = skus => completed = skus;
            // After one recorded purchase, restore reports that sku and also passes the same skus
            // to OnPurchaseComplete.
            manager.RestoreCompletedPurchases(skus => restored = skus, e => throw new Exception("restore failed"));

            Assert.Equal(new[] { iOSPurchaseManager.SKU_MRXNIGHTMARE }, restored);
            Assert.Equal(restored, completed);
        }

        [Fact]
        public void Online_ResetSlotIsUnassignedAndRunning()
        {
            var slot = new online.InternalPlayerSlot
            {
                type = online.PlayerSlotTypeEnum.distantToMaster,
                machineAndController = new online.MachineControllerPair { controllerId = 1 },
                gameplayStatus = online.GameplayStatusEnum.pause,
            };

            // reset sets the type to undetermined, drops the controller pair and sets the status
            // to running, whatever the slot held before.
            slot.reset();

            Assert.Equal(online.PlayerSlotTypeEnum.undetermined, slot.type);
            Assert.Null(slot.machineAndController);
            Assert.Equal(online.GameplayStatusEnum.running, slot.gameplayStatus);
        }
    }
}
