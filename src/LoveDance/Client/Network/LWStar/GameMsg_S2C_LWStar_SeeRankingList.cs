namespace LoveDance.Client.Network.LWStar
{
    public class GameMsg_S2C_LWStar_SeeRankingList : GameMsgBase
    {
        public GameMsg_S2C_LWStar_SeeRankingList()
            : base(GameMsgType.MSG_S2C_LWStar_SeeRankingList)
        {
        }
    }
}
