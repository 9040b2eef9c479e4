namespace LoveDance.Client.Network.MiShu
{
    public class GameMsg_C2S_GetReward : GameMsgBase
    {
        public GameMsg_C2S_GetReward()
            : base(GameMsgType.MSG_C2S_GetReward)
        {
        }
    }
}
