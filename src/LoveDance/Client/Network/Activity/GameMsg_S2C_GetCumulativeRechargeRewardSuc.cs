/*
 * Decodes the server's reply that a total top-up tier was claimed: doDecode reads one int, the
 * tier's index, and CreateMsg returns a new, empty instance to decode into.
 */
namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// A total top-up tier was claimed: its index (int).
    /// </summary>
    public class GameMsg_S2C_GetCumulativeRechargeRewardSuc : GameMsgBase
    {
        public int m_nIndex;

        public GameMsg_S2C_GetCumulativeRechargeRewardSuc()
            : base(GameMsgType.MSG_S2C_GetCumulativeRechargeRewardSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nIndex = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetCumulativeRechargeRewardSuc();
        }
    }
}
