/*
 * Client request whose body is just the task ID, written as a single ushort by doEncode, which
 * always reports success.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_C2S_CancelExplor : GameMsgBase
    {
        public ushort m_nTaskID;

        public GameMSG_C2S_CancelExplor()
            : base(GameMsgType.MSG_C2S_CancelExplor)
        { 
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nTaskID);
            return true;
        }
    }
}
