namespace LoveDance.Client.Network.Ranking
{
    public class GameMsg_C2S_GetRankingRewardInfo : GameMsgBase
    {
        public GameMsg_C2S_GetRankingRewardInfo()
            : base(GameMsgType.MSG_C2S_GetRankingRewardInfo)
        {
        }
    }
}
