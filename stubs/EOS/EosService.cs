// Stand-in for the Epic Online Services back end: the in-memory service behind the EOS stand-in
// (users signed in per platform, lobbies, P2P connections and packets). Internal to stubs/.
using System;
using System.Collections.Generic;
using Epic.OnlineServices.Lobby;
using Epic.OnlineServices.Platform;

namespace Epic.OnlineServices
{
    internal static class EosService
    {
        static int lastId;
        static readonly Dictionary<string, PlatformInterface> platformByUser = new();

        internal static readonly Dictionary<string, LobbyRecord> lobbies = new();

        internal static string NewId() => (++lastId).ToString("x32");

        internal static void SignIn(ProductUserId user, PlatformInterface platform) => platformByUser[user.ToString()] = platform;

        /// <summary>Queues a notification for the platform the user is logged in on.</summary>
        internal static void Notify(ProductUserId user, Action<PlatformInterface> notification)
        {
            if (user != null && platformByUser.TryGetValue(user.ToString(), out var platform))
                platform.Post(() => notification(platform));
        }
    }

    internal sealed class LobbyRecord
    {
        public string id;
        public ProductUserId owner;
        public string bucketId;
        public uint maxMembers;
        public LobbyPermissionLevel permissionLevel;
        public readonly List<ProductUserId> members = new();
        public readonly Dictionary<string, string> attributes = new();

        public int IndexOf(ProductUserId user) => members.FindIndex(m => m.ToString() == user?.ToString());
    }
}
