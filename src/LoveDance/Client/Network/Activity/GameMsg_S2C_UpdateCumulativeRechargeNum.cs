namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// The player's new total top-up for the total top-up activity: one int.
    /// </summary>
    public class GameMsg_S2C_UpdateCumulativeRechargeNum : GameMsgBase
    {
        public int m_nChargeGrandTotal;

        public GameMsg_S2C_UpdateCumulativeRechargeNum()
            : base(GameMsgType.MSG_S2C_UpdateCumulativeRechargeNum)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nChargeGrandTotal = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateCumulativeRechargeNum();
        }
    }
}
