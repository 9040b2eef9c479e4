/*
 * Ends the room's dance. doEncode writes m_nRoomType as one byte, the same body that
 * GameMsg_C2S_StartRoom and GameMsg_C2S_QuitMarkAward send.
 */
namespace LoveDance.Client.Network.Room
{
    /// <summary>
    /// Ends the dance of the room.
    /// </summary>
    public class GameMsg_C2S_EndRoom : GameMsgBase
    {
        public byte m_nRoomType;

        public GameMsg_C2S_EndRoom()
            : base(GameMsgType.MSG_C2S_EndRoom)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nRoomType);
            return true;
        }
    }
}
