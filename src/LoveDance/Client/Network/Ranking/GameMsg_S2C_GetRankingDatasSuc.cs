namespace LoveDance.Client.Network.Ranking
{
    public class GameMsg_S2C_GetRankingDatasSuc : GameMsgBase
    {
        public GameMsg_S2C_GetRankingDatasSuc()
            : base(GameMsgType.MSG_S2C_GetRankingDatasSuc)
        {
        }
    }
}
