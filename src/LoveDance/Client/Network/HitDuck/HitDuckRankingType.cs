namespace LoveDance.Client.Network.HitDuck
{
    /// <summary>
    /// Which duck-hitting ranking: the whole server or the player's friends. Sent as a byte.
    /// </summary>
    public enum HitDuckRankingType : byte
    {
        FullServiceRanking,
        FriendRanking
    }
}
