namespace LoveDance.Client.Network.Ranking
{
    /// <summary>
    /// Answers the ranking reward info request (GameMsg_C2S_GetRankingRewardInfo); it carries no values.
    /// </summary>
    public class GameMsg_S2C_GetRankingRewardInfoSuc : GameMsgBase
    {
        public GameMsg_S2C_GetRankingRewardInfoSuc()
            : base(GameMsgType.MSG_S2C_GetRankingRewardInfoSuc)
        {
        }
    }
}
