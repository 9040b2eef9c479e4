namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Claims the total top-up tier of the index (answered by MSG_S2C_GetCumulativeRechargeRewardSuc).
    /// </summary>
    public class GameMsg_C2S_GetCumulativeRechargeReward : GameMsgBase
    {
        public int m_nIndex;

        public GameMsg_C2S_GetCumulativeRechargeReward()
            : base(GameMsgType.MSG_C2S_GetCumulativeRechargeReward)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(m_nIndex);
            return true;
        }
    }
}
