/*
 * Server reply to a speed-up request: doDecode reads the error byte, the task ID and the new end
 * time, and returns false before touching any field if the buffer is null.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_S2C_RequestSpeedUpRes : GameMsgBase
    {
        public byte m_ErrorType;
        public ushort m_nTaskID;
        public uint m_EndTime;

        public GameMSG_S2C_RequestSpeedUpRes()
            : base(GameMsgType.MSG_S2C_RequestSpeedUpRes)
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
            m_EndTime = DataIn.GetUInt();
            return true;

        }
    }
}
