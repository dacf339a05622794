namespace CommonLib.platform
{
    /// <summary>
    /// Which scores a leaderboard lists (the platforms' player scope: 0 all players, 1 friends).
    /// </summary>
    public enum LeaderboardTypeEnum
    {
        everyone,
        friends,
    }
}
