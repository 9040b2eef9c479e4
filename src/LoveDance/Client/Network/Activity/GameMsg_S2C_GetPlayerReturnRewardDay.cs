namespace LoveDance.Client.Network.Activity
{
    public class GameMsg_S2C_GetPlayerReturnRewardDay : GameMsgBase
    {
        public GameMsg_S2C_GetPlayerReturnRewardDay()
            : base(GameMsgType.MSG_S2C_GetPlayerReturnRewardDay)
        {
        }
    }
}
