namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Tells that an online-time reward was claimed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_GetOnlineRewardSuc : GameMsgBase
    {
        public GameMsg_S2C_GetOnlineRewardSuc()
            : base(GameMsgType.MSG_S2C_GetOnlineRewardSuc)
        {
        }
    }
}
