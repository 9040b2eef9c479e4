namespace LoveDance.Client.Network.Activity
{
    public class GameMsg_C2S_GetPlayerReturnReward : GameMsgBase
    {
        public GameMsg_C2S_GetPlayerReturnReward()
            : base(GameMsgType.MSG_C2S_GetPlayerReturnReward)
        {
        }
    }
}
