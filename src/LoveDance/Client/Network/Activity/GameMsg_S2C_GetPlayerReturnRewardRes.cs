namespace LoveDance.Client.Network.Activity
{
    public class GameMsg_S2C_GetPlayerReturnRewardRes : GameMsgBase
    {
        public GameMsg_S2C_GetPlayerReturnRewardRes()
            : base(GameMsgType.MSG_S2C_GetPlayerReturnRewardRes)
        {
        }
    }
}
