/*
 * Decodes the result of a returning player's reward claim; its m_nDays has the same name and type
 * as the day GameMsg_C2S_GetPlayerReturnReward sends.
 */
namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Error 0 is success. Wire order: m_nError, m_nDays.
    /// </summary>
    public class GameMsg_S2C_GetPlayerReturnRewardRes : GameMsgBase
    {
        public byte m_nError;
        public int m_nDays;

        public GameMsg_S2C_GetPlayerReturnRewardRes()
            : base(GameMsgType.MSG_S2C_GetPlayerReturnRewardRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Read the byte before the int, or both values shift.
            m_nError = DataIn.GetByte();
            m_nDays = DataIn.GetInt();
            return true;
        }
    }
}
