namespace LoveDance.Client.Network.HitDuck
{
    public class GameMsg_S2C_HitDuck_RankingList : GameMsgBase
    {
        public GameMsg_S2C_HitDuck_RankingList()
            : base(GameMsgType.MSG_S2C_HitDuck_RankingList)
        {
        }
    }
}
