/*
 * Client notice carrying one flag, m_InRoom, written as a bool by doEncode, which always returns
 * true.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_C2S_SynEnterBigMaMaScence : GameMsgBase
    {
        public bool m_InRoom;
        public GameMsg_C2S_SynEnterBigMaMaScence()
            : base(GameMsgType.MSG_C2S_SynEnterBigMaMaScence)
        { 
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutBool(m_InRoom);
            return true;
        }
    }
}
