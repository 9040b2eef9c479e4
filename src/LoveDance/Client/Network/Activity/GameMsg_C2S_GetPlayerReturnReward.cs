namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Claims the returning player's reward of a day.
    /// </summary>
    public class GameMsg_C2S_GetPlayerReturnReward : GameMsgBase
    {
        public int m_nDays;

        public GameMsg_C2S_GetPlayerReturnReward()
            : base(GameMsgType.MSG_C2S_GetPlayerReturnReward)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(m_nDays);
            return true;
        }
    }
}
