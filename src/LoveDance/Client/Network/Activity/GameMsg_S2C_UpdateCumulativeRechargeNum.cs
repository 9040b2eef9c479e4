namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Tells that the cumulative recharge amount changed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_UpdateCumulativeRechargeNum : GameMsgBase
    {
        public GameMsg_S2C_UpdateCumulativeRechargeNum()
            : base(GameMsgType.MSG_S2C_UpdateCumulativeRechargeNum)
        {
        }
    }
}
