// Stand-in for the Epic Online Services C# SDK (namespace Epic.OnlineServices): the shared result
// codes and ids. No package of the SDK can be had here. The whole EOS stand-in is one in-memory
// service (EosService.cs): a device user logs in, lobbies and P2P packets live in memory, and every
// callback runs inside PlatformInterface.Tick(), as with the real SDK.
using System;

namespace Epic.OnlineServices
{
    public enum Result
    {
        Success = 0,
        InvalidCredentials,
        InvalidUser,
        InvalidAuth,
        InvalidParameters,
        NotConfigured,
        AlreadyConfigured,
        NotFound,
        DuplicateNotAllowed,
        LobbyNotOwner,
        LobbyTooManyPlayers,
    }

    public enum ExternalCredentialType
    {
        Epic = 0,
        DeviceidAccessToken = 9,
    }

    public enum ComparisonOp
    {
        Equal = 0,
    }

    /// <summary>Product user id: ToString() gives back the id string FromString took.</summary>
    public sealed class ProductUserId
    {
        readonly string id;

        ProductUserId(string id) { this.id = id; }

        public static ProductUserId FromString(string productUserIdString)
            => string.IsNullOrEmpty(productUserIdString) ? null : new ProductUserId(productUserIdString);

        public override string ToString() => id;
    }

    /// <summary>Handed back by a device login that has no user yet; CreateUser takes it.</summary>
    public sealed class ContinuanceToken
    {
        internal readonly string deviceId;

        internal ContinuanceToken(string deviceId) { this.deviceId = deviceId; }
    }
}
