namespace LoveDance.Client.Network.Activity
{
    public class GameMsg_S2C_GetActivenessRewardRes : GameMsgBase
    {
        public GameMsg_S2C_GetActivenessRewardRes()
            : base(GameMsgType.MSG_S2C_GetActivenessRewardRes)
        {
        }
    }
}
