namespace CommonLib
{
    /// <summary>
    /// A platform lobby's identity (the EOS lobby id), as a client joins it and messages carry it.
    /// </summary>
    public struct LobbyId_s
    {
        [Tag(1, null, true)]
        public string lobbyId;
    }
}
