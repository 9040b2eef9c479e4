namespace LoveDance.Client.Network.Ranking
{
    public class GameMsg_C2S_GetRankingDatas : GameMsgBase
    {
        public GameMsg_C2S_GetRankingDatas()
            : base(GameMsgType.MSG_C2S_GetRankingDatas)
        {
        }
    }
}
