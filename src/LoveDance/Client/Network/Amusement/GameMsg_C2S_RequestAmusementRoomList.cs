/*
 * Asks the server for one page of the amusement room list; the encoded body is only the page
 * number, as an unsigned short.
 */
namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_C2S_RequestAmusementRoomList : GameMsgBase
    {
        public ushort m_RequestPage;

        public GameMsg_C2S_RequestAmusementRoomList()
            : base(GameMsgType.MSG_C2S_RequestAmusementRoomList)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_RequestPage);
            return true;
        }
    }
}
