/*
 * Server reply to cancelling exploration; doDecode reads an error byte and then the task ID, and
 * on a null buffer returns false and leaves both fields as they were.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_S2C_CancelExplorRes : GameMsgBase
    {
        public byte m_ErrorType;
        public ushort m_nTaskID;

        public GameMSG_S2C_CancelExplorRes()
            : base(GameMsgType.MSG_S2C_CancelExplorRes)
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
            return true;
        }
    }
}
