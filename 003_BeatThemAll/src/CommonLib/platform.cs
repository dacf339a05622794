namespace CommonLib.platform
{
    /// <summary>
    /// How a hosted lobby can be found: listed in searches, or joined only by invite or presence
    /// (EOSManager.MakeLobby's publish flag).
    /// </summary>
    public enum LobbyTypeEnum
    {
        publicLobby,
        privateLobby,
    }

    /// <summary>
    /// Delivery of a sent message (EOSManager.SendP2PPacket's reliable flag).
    /// </summary>
    public enum SendDataTypeEnum
    {
        reliable,
        unreliable,
    }
}
