namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Tells that a cumulative recharge reward was claimed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_GetCumulativeRechargeRewardSuc : GameMsgBase
    {
        public GameMsg_S2C_GetCumulativeRechargeRewardSuc()
            : base(GameMsgType.MSG_S2C_GetCumulativeRechargeRewardSuc)
        {
        }
    }
}
