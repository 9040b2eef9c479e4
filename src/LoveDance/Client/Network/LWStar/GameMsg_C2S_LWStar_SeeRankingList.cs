namespace LoveDance.Client.Network.LWStar
{
    public class GameMsg_C2S_LWStar_SeeRankingList : GameMsgBase
    {
        public GameMsg_C2S_LWStar_SeeRankingList()
            : base(GameMsgType.MSG_C2S_LWStar_SeeRankingList)
        {
        }
    }
}
