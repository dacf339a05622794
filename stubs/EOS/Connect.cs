// Stand-in for the Epic Online Services C# SDK, Epic.OnlineServices.Connect: device-id login.
// CreateDeviceId makes this install's device id; a login with it answers InvalidUser (with a
// continuance token) until CreateUser has made the product user, then Success with that user.
using System;
using System.Collections.Generic;
using Epic.OnlineServices.Platform;

namespace Epic.OnlineServices.Connect
{
    public struct CreateDeviceIdOptions
    {
        public string DeviceModel { get; set; }
    }

    public struct CreateDeviceIdCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
    }

    public struct Credentials
    {
        public string Token { get; set; }
        public ExternalCredentialType Type { get; set; }
    }

    public struct UserLoginInfo
    {
        public string DisplayName { get; set; }
    }

    public struct LoginOptions
    {
        public Credentials? Credentials { get; set; }
        public UserLoginInfo? UserLoginInfo { get; set; }
    }

    public struct LoginCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
        public ProductUserId LocalUserId { get; set; }
        public ContinuanceToken ContinuanceToken { get; set; }
    }

    public struct CreateUserOptions
    {
        public ContinuanceToken ContinuanceToken { get; set; }
    }

    public struct CreateUserCallbackInfo
    {
        public Result ResultCode { get; set; }
        public object ClientData { get; set; }
        public ProductUserId LocalUserId { get; set; }
    }

    public struct AddNotifyAuthExpirationOptions { }

    public struct AuthExpirationCallbackInfo
    {
        public object ClientData { get; set; }
        public ProductUserId LocalUserId { get; set; }
    }

    public delegate void OnCreateDeviceIdCallback(ref CreateDeviceIdCallbackInfo data);
    public delegate void OnLoginCallback(ref LoginCallbackInfo data);
    public delegate void OnCreateUserCallback(ref CreateUserCallbackInfo data);
    public delegate void OnAuthExpirationCallback(ref AuthExpirationCallbackInfo data);

    public sealed class ConnectInterface
    {
        /// <summary>
        /// Users are held only in this process's memory, so in this stub they are gone when it
        /// ends, unlike the SDK, whose users live on the Epic back end.
        /// </summary>
        static readonly Dictionary<string, ProductUserId> userByDeviceId = new();
        static readonly List<ConnectInterface> all = new();

        readonly PlatformInterface platform;
        readonly List<(object clientData, OnAuthExpirationCallback callback)> authExpirationHandlers = new();
        ulong lastNotificationId;

        internal ConnectInterface(PlatformInterface platform)
        {
            this.platform = platform;
            all.Add(this);
        }

        /// <summary>
        /// The device id is kept on this PlatformInterface, so in this stub a new platform starts
        /// without one, unlike the SDK, which keeps the device id on the device between runs.
        /// </summary>
        public void CreateDeviceId(ref CreateDeviceIdOptions options, object clientData, OnCreateDeviceIdCallback completionDelegate)
        {
            var info = new CreateDeviceIdCallbackInfo { ClientData = clientData, ResultCode = Result.Success };
            if (string.IsNullOrEmpty(options.DeviceModel)) info.ResultCode = Result.InvalidParameters;
            else if (platform.deviceId != null) info.ResultCode = Result.DuplicateNotAllowed;
            else platform.deviceId = EosService.NewId();
            platform.Post(() => completionDelegate(ref info));
        }

        public void Login(ref LoginOptions options, object clientData, OnLoginCallback completionDelegate)
        {
            var info = new LoginCallbackInfo { ClientData = clientData };
            var credentials = options.Credentials;
            if (credentials?.Type != ExternalCredentialType.DeviceidAccessToken)
                info.ResultCode = Result.InvalidCredentials;   // the stand-in knows device ids only
            else if (platform.deviceId == null || options.UserLoginInfo?.DisplayName == null)
                info.ResultCode = platform.deviceId == null ? Result.NotFound : Result.InvalidParameters;
            else if (userByDeviceId.TryGetValue(platform.deviceId, out var user))
            {
                info.ResultCode = Result.Success;
                info.LocalUserId = platform.localUser = user;
                EosService.SignIn(user, platform);
            }
            else
            {
                info.ResultCode = Result.InvalidUser;
                info.ContinuanceToken = new ContinuanceToken(platform.deviceId);
            }
            platform.Post(() => completionDelegate(ref info));
        }

        public void CreateUser(ref CreateUserOptions options, object clientData, OnCreateUserCallback completionDelegate)
        {
            var info = new CreateUserCallbackInfo { ClientData = clientData, ResultCode = Result.InvalidAuth };
            var token = options.ContinuanceToken;
            if (token != null && !userByDeviceId.ContainsKey(token.deviceId))
            {
                var user = ProductUserId.FromString(EosService.NewId());
                userByDeviceId[token.deviceId] = user;
                info.ResultCode = Result.Success;
                info.LocalUserId = platform.localUser = user;
                EosService.SignIn(user, platform);
            }
            platform.Post(() => completionDelegate(ref info));
        }

        /// <summary>
        /// The options are ignored. In this stub the handlers run only when ExpireAuthentication is
        /// called, whereas the SDK raises them itself before a login's token runs out.
        /// </summary>
        public ulong AddNotifyAuthExpiration(ref AddNotifyAuthExpirationOptions options, object clientData, OnAuthExpirationCallback notification)
        {
            authExpirationHandlers.Add((clientData, notification));
            return ++lastNotificationId;
        }

        /// <summary>
        /// Stand-in only: the service's notice, some minutes before a login runs out, that every
        /// logged-in user must log in again. The handlers run at their platform's next Tick.
        /// </summary>
        public static void ExpireAuthentication()
        {
            foreach (var connect in all)
            {
                var user = connect.platform.localUser;
                if (user == null) continue;
                foreach (var (clientData, callback) in connect.authExpirationHandlers)
                {
                    var info = new AuthExpirationCallbackInfo { ClientData = clientData, LocalUserId = user };
                    connect.platform.Post(() => callback(ref info));
                }
            }
        }
    }
}
