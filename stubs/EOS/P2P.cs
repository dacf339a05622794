// Stand-in for the Epic Online Services C# SDK, Epic.OnlineServices.P2P: packets between users in
// memory. A packet to a peer that has not accepted the sender on that socket waits, and the peer is
// asked (its AddNotifyPeerConnectionRequest handlers run at its next Tick); once it accepts, the
// waiting packets can be read with ReceivePacket. Relay control is only recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using Epic.OnlineServices.Platform;

namespace Epic.OnlineServices.P2P
{
    public enum PacketReliability
    {
        UnreliableUnordered = 0,
        ReliableOrdered = 2,
    }

    public enum RelayControl
    {
        NoRelays = 0,
        AllowRelays = 1,
        ForceRelays = 2,
    }

    public struct SocketId
    {
        public string SocketName { get; set; }
    }

    public struct AcceptConnectionOptions
    {
        public ProductUserId LocalUserId { get; set; }
        public ProductUserId RemoteUserId { get; set; }
        public SocketId? SocketId { get; set; }
    }

    public struct CloseConnectionOptions
    {
        public ProductUserId LocalUserId { get; set; }
        public ProductUserId RemoteUserId { get; set; }
        public SocketId? SocketId { get; set; }
    }

    public struct SendPacketOptions
    {
        public ProductUserId LocalUserId { get; set; }
        public ProductUserId RemoteUserId { get; set; }
        public SocketId? SocketId { get; set; }
        public byte Channel { get; set; }
        public ArraySegment<byte> Data { get; set; }
        public bool AllowDelayedDelivery { get; set; }
        public PacketReliability Reliability { get; set; }
    }

    public struct ReceivePacketOptions
    {
        public ProductUserId LocalUserId { get; set; }
        public uint MaxDataSizeBytes { get; set; }
        public byte? RequestedChannel { get; set; }
    }

    public struct SetRelayControlOptions
    {
        public RelayControl RelayControl { get; set; }
    }

    public struct AddNotifyPeerConnectionRequestOptions
    {
        public ProductUserId LocalUserId { get; set; }
        public SocketId? SocketId { get; set; }
    }

    public struct OnIncomingConnectionRequestInfo
    {
        public object ClientData { get; set; }
        public ProductUserId LocalUserId { get; set; }
        public ProductUserId RemoteUserId { get; set; }
        public SocketId? SocketId { get; set; }
    }

    public delegate void OnIncomingConnectionRequestCallback(ref OnIncomingConnectionRequestInfo data);

    public sealed class P2PInterface
    {
        public const int MaxPacketSize = 1170;

        sealed class Packet
        {
            public string to, from, socket;
            public ProductUserId sender;
            public byte channel;
            public byte[] data;
            public bool delivered;
        }

        static readonly HashSet<(string local, string remote, string socket)> accepted = new();
        static readonly List<Packet> packets = new();

        readonly PlatformInterface platform;
        readonly List<(object clientData, string localUser, string socket, OnIncomingConnectionRequestCallback callback)> requestHandlers = new();
        ulong lastNotificationId;
        RelayControl relayControl = RelayControl.AllowRelays;

        internal P2PInterface(PlatformInterface platform) { this.platform = platform; }

        static bool Invalid(ProductUserId local, ProductUserId remote, SocketId? socket)
            => local == null || remote == null || string.IsNullOrEmpty(socket?.SocketName);

        public Result AcceptConnection(ref AcceptConnectionOptions options)
        {
            if (Invalid(options.LocalUserId, options.RemoteUserId, options.SocketId)) return Result.InvalidParameters;
            string local = options.LocalUserId.ToString(), remote = options.RemoteUserId.ToString(), socket = options.SocketId.Value.SocketName;
            accepted.Add((local, remote, socket));
            foreach (var p in packets.Where(p => p.to == local && p.from == remote && p.socket == socket)) p.delivered = true;
            return Result.Success;
        }

        public Result CloseConnection(ref CloseConnectionOptions options)
        {
            if (Invalid(options.LocalUserId, options.RemoteUserId, options.SocketId)) return Result.InvalidParameters;
            string local = options.LocalUserId.ToString(), remote = options.RemoteUserId.ToString(), socket = options.SocketId.Value.SocketName;
            accepted.Remove((local, remote, socket));
            packets.RemoveAll(p => p.to == local && p.from == remote && p.socket == socket);
            return Result.Success;
        }

        public Result SendPacket(ref SendPacketOptions options)
        {
            if (Invalid(options.LocalUserId, options.RemoteUserId, options.SocketId) || options.Data.Array == null || options.Data.Count > MaxPacketSize)
                return Result.InvalidParameters;
            var packet = new Packet
            {
                to = options.RemoteUserId.ToString(),
                from = options.LocalUserId.ToString(),
                sender = options.LocalUserId,
                socket = options.SocketId.Value.SocketName,
                channel = options.Channel,
                data = options.Data.ToArray(),
            };
            // AllowDelayedDelivery and Reliability are ignored in this stub: a packet to a peer
            // that has not accepted always waits, and packets are read in send order. In the SDK,
            // a packet is dropped when AllowDelayedDelivery is false and no connection is open
            // yet, and UnreliableUnordered packets may be lost or reordered.
            packet.delivered = accepted.Contains((packet.to, packet.from, packet.socket));
            var firstWaiting = !packet.delivered && !packets.Any(p => !p.delivered && p.to == packet.to && p.from == packet.from && p.socket == packet.socket);
            packets.Add(packet);
            if (firstWaiting)
                EosService.Notify(options.RemoteUserId, p => p.GetP2PInterface().RaiseConnectionRequest(packet.to, packet.sender, packet.socket));
            return Result.Success;
        }

        /// <summary>Takes the oldest packet the local user can read (NotFound when there is none).</summary>
        public Result ReceivePacket(ref ReceivePacketOptions options, ref ProductUserId outPeerId, ref SocketId outSocketId, out byte outChannel, ArraySegment<byte> outData, out uint outBytesWritten)
        {
            outChannel = 0;
            outBytesWritten = 0;
            if (options.LocalUserId == null) return Result.InvalidParameters;
            var local = options.LocalUserId.ToString();
            var requested = options.RequestedChannel;
            var packet = packets.FirstOrDefault(p => p.delivered && p.to == local && (requested == null || p.channel == requested));
            if (packet == null) return Result.NotFound;
            packets.Remove(packet);
            outPeerId = packet.sender;
            outSocketId = new SocketId { SocketName = packet.socket };
            outChannel = packet.channel;
            outBytesWritten = (uint)Math.Min(packet.data.Length, Math.Min(options.MaxDataSizeBytes, outData.Count));
            packet.data.AsSpan(0, (int)outBytesWritten).CopyTo(outData);
            return Result.Success;
        }

        public Result SetRelayControl(ref SetRelayControlOptions options)
        {
            relayControl = options.RelayControl;
            return Result.Success;
        }

        public ulong AddNotifyPeerConnectionRequest(ref AddNotifyPeerConnectionRequestOptions options, object clientData, OnIncomingConnectionRequestCallback connectionRequestHandler)
        {
            if (options.LocalUserId == null) return 0;
            requestHandlers.Add((clientData, options.LocalUserId.ToString(), options.SocketId?.SocketName, connectionRequestHandler));
            return ++lastNotificationId;
        }

        void RaiseConnectionRequest(string localUser, ProductUserId remote, string socket)
        {
            foreach (var (clientData, user, handlerSocket, callback) in requestHandlers.ToArray())
            {
                if (user != localUser || (handlerSocket != null && handlerSocket != socket)) continue;
                var info = new OnIncomingConnectionRequestInfo
                {
                    ClientData = clientData,
                    LocalUserId = ProductUserId.FromString(localUser),
                    RemoteUserId = remote,
                    SocketId = new SocketId { SocketName = socket },
                };
                callback(ref info);
            }
        }
    }
}
