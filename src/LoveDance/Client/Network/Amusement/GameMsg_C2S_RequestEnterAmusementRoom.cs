/*
 * Asks to enter one amusement room with its password, written as the uint room id followed by the
 * password string.
 */
namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// Wire order: m_RoomId, m_RoomPwd.
    /// </summary>
    public class GameMsg_C2S_RequestEnterAmusementRoom : GameMsgBase
    {
        public uint m_RoomId;
        /// <summary>
        /// This starts empty, so entering without a password sends an empty string.
        /// </summary>
        public string m_RoomPwd = string.Empty;

        public GameMsg_C2S_RequestEnterAmusementRoom()
            : base(GameMsgType.MSG_C2S_RequestEnterAmusementRoom)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoomId);
            DataOut.PutString(m_RoomPwd);
            return true;
        }
    }
}
