/*
 * Sends the request to leave the lantern room; the body is only the byte m_nQuitTo, written as it
 * stands.
 */
namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_C2S_QuitLanternRoom : GameMsgBase
    {
        public byte m_nQuitTo;

        public GameMsg_C2S_QuitLanternRoom()
            : base(GameMsgType.MSG_C2S_QuitLanternRoom)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nQuitTo);
            return true;
        }
    }
}
