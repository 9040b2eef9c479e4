/*
 * Server reply to a reward claim: doDecode reads the error byte, then the task ID and the double
 * flag, which follow the same order the client request writes them in.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_S2C_GetExploreReward : GameMsgBase
    {
        public byte m_ErrorType;
        public ushort m_nTaskID;
        public bool m_IsDouble;

        public GameMSG_S2C_GetExploreReward()
            : base(GameMsgType.MSG_S2C_GetExploreReward)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_ErrorType = DataIn.GetByte();
            m_nTaskID = DataIn.GetUShort();
            m_IsDouble = DataIn.GetBool();
            return true;
        }
    }
}
