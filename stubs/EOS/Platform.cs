// Stand-in for the Epic Online Services C# SDK, Epic.OnlineServices.Platform and .Logging:
// Initialize, Create (one PlatformInterface = one app install on one device) and Tick, which runs
// the callbacks queued for this platform.
using System;
using System.Collections.Generic;
using Epic.OnlineServices.Connect;
using Epic.OnlineServices.Lobby;
using Epic.OnlineServices.P2P;

namespace Epic.OnlineServices.Platform
{
    public struct InitializeOptions
    {
        public IntPtr AllocateMemoryFunction { get; set; }
        public IntPtr ReallocateMemoryFunction { get; set; }
        public IntPtr ReleaseMemoryFunction { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
    }

    public struct ClientCredentials
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }

    public struct Options
    {
        public string ProductId { get; set; }
        public string SandboxId { get; set; }
        public string DeploymentId { get; set; }
        public ClientCredentials ClientCredentials { get; set; }
    }

    public sealed class PlatformInterface
    {
        static bool initialized;

        readonly Queue<Action> pending = new();
        readonly ConnectInterface connect;
        readonly P2PInterface p2p;
        readonly LobbyInterface lobby;

        /// <summary>The device id of this install (CreateDeviceId) and the user logged in on it.</summary>
        internal string deviceId;
        internal ProductUserId localUser;

        PlatformInterface()
        {
            connect = new ConnectInterface(this);
            p2p = new P2PInterface(this);
            lobby = new LobbyInterface(this);
        }

        public static Result Initialize(ref InitializeOptions options)
        {
            if (initialized) return Result.AlreadyConfigured;
            initialized = true;
            return Result.Success;
        }

        /// <summary>Null until Initialize has succeeded, as with the SDK.</summary>
        public static PlatformInterface Create(ref Options options)
        {
            // Options are not checked here, so once Initialize has succeeded any values give a
            // platform, even empty ids; the SDK gives null when creation fails.
            if (!initialized) return null;
            Logging.LoggingInterface.Emit("LogEOS", "Platform created (in-memory stand-in service)");
            return new PlatformInterface();
        }

        internal void Post(Action callback) => pending.Enqueue(callback);

        /// <summary>Runs the callbacks queued before this call; those they queue run at the next Tick.</summary>
        public void Tick()
        {
            for (int n = pending.Count; n > 0; n--)
                pending.Dequeue()();
        }

        public ConnectInterface GetConnectInterface() => connect;
        public P2PInterface GetP2PInterface() => p2p;
        public LobbyInterface GetLobbyInterface() => lobby;
    }
}

namespace Epic.OnlineServices.Logging
{
    public enum LogCategory
    {
        AllCategories = 0x7fffffff,
    }

    public enum LogLevel
    {
        Off = 0,
        Verbose = 500,
    }

    public struct LogMessage
    {
        public string Category { get; set; }
        public string Message { get; set; }
        public LogLevel Level { get; set; }
    }

    public delegate void LogMessageFunc(ref LogMessage message);

    public static class LoggingInterface
    {
        static LogLevel level;
        static LogMessageFunc callback;

        public static Result SetLogLevel(LogCategory logCategory, LogLevel logLevel)
        {
            // This stub ignores the category and keeps one level for all categories, unlike the
            // SDK, which sets the level per category.
            level = logLevel;
            return Result.Success;
        }

        public static Result SetCallback(LogMessageFunc callback)
        {
            LoggingInterface.callback = callback;
            return Result.Success;
        }

        internal static void Emit(string category, string message)
        {
            // Only Off filters messages in this stub, so any other level passes every message; the
            // SDK drops messages more verbose than the level that was set.
            if (callback == null || level == LogLevel.Off) return;
            var m = new LogMessage { Category = category, Message = message, Level = LogLevel.Verbose };
            callback(ref m);
        }
    }
}
