/*
 * Asks to start the room's dance. The caller sets m_nRoomType, and doEncode sends it as one byte;
 * GameMsg_S2C_StartRoomSuc answers without values.
 */
namespace LoveDance.Client.Network.Room
{
    /// <summary>
    /// Starts the dance of the room.
    /// </summary>
    public class GameMsg_C2S_StartRoom : GameMsgBase
    {
        public byte m_nRoomType;

        public GameMsg_C2S_StartRoom()
            : base(GameMsgType.MSG_C2S_StartRoom)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nRoomType);
            return true;
        }
    }
}
