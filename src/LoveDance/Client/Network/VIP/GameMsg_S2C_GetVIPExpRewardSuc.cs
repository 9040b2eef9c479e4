namespace LoveDance.Client.Network.VIP
{
    /// <summary>
    /// Tells that the VIP growth reward was claimed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_GetVIPExpRewardSuc : GameMsgBase
    {
        public GameMsg_S2C_GetVIPExpRewardSuc()
            : base(GameMsgType.MSG_S2C_GetVIPExpRewardSuc)
        {
        }
    }
}
