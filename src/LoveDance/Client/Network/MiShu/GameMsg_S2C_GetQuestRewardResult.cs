/*
 * Decodes the quest reward result: the body is one byte, stored in m_nResult, and doDecode returns
 * true for every value, so only m_nResult tells the outcome.
 */
namespace LoveDance.Client.Network.MiShu
{
    /// <summary>
    /// Result 0 is success.
    /// </summary>
    public class GameMsg_S2C_GetQuestRewardResult : GameMsgBase
    {
        public byte m_nResult;

        public GameMsg_S2C_GetQuestRewardResult()
            : base(GameMsgType.MSG_S2C_GetQuestRewardResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nResult = DataIn.GetByte();
            return true;
        }
    }
}
