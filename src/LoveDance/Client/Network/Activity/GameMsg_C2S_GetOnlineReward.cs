namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Claims the online-time step the player is on (answered by MSG_S2C_GetOnlineRewardSuc).
    /// </summary>
    public class GameMsg_C2S_GetOnlineReward : GameMsgBase
    {
        public GameMsg_C2S_GetOnlineReward()
            : base(GameMsgType.MSG_C2S_GetOnlineReward)
        {
        }
    }
}
