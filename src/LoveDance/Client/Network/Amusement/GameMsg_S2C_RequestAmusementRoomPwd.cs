/*
 * Decodes the server's demand for a password before entering a room; the body is the room's uint
 * id, which a later enter request can send with the password.
 */
namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// The room asks for its password.
    /// </summary>
    public class GameMsg_S2C_RequestAmusementRoomPwd : GameMsgBase
    {
        public uint m_RoomId;

        public GameMsg_S2C_RequestAmusementRoomPwd()
            : base(GameMsgType.MSG_S2C_AmuseRoomRequirePwd)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoomId = DataIn.GetUInt();
            return true;
        }
    }
}
