namespace LoveDance.Client.Logic.Wedding
{
    /// <summary>
    /// A wedding guest's part (WeddingRoomPlayer.m_PlayerType): the couple and the minister are
    /// numbered as EPlayerType numbers them; the best man, the bridesmaid and the audience follow,
    /// as no message or table of the first commit numbers them.
    /// </summary>
    public enum EWeddingPlayerType : byte
    {
        Free = 0,
        Groom = 1,
        Bride = 2,
        Minister = 3,
        BestMan = 4,
        BridesMaid = 5,
        Audience = 6,
    }
}
