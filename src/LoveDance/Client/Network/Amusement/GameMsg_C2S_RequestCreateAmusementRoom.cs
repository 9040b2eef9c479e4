/*
 * Asks the server to create an amusement room; doEncode writes two bytes and then two strings in
 * the summary's order, and it always returns true.
 */
namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// Wire order: m_SceneID, m_TitleID, m_RoomName, m_Password.
    /// </summary>
    public class GameMsg_C2S_RequestCreateAmusementRoom : GameMsgBase
    {
        public byte m_SceneID;
        public byte m_TitleID;
        /// <summary>
        /// Both strings start empty, so an unset name or password goes out as an empty string.
        /// </summary>
        public string m_RoomName = string.Empty;
        public string m_Password = string.Empty;

        public GameMsg_C2S_RequestCreateAmusementRoom()
            : base(GameMsgType.MSG_C2S_RequestCreateAmusementRoom)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_SceneID);
            DataOut.PutByte(m_TitleID);
            DataOut.PutString(m_RoomName);
            DataOut.PutString(m_Password);
            return true;
        }
    }
}
