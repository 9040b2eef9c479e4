namespace LoveDance.Client.Network.HitDuck
{
    public class GameMsg_C2S_HitDuck_RankingList : GameMsgBase
    {
        public GameMsg_C2S_HitDuck_RankingList()
            : base(GameMsgType.MSG_C2S_HitDuck_RankingList)
        {
        }
    }
}
