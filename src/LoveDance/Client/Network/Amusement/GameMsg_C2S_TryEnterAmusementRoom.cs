namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// Asks to enter a room; a room with a password answers MSG_S2C_AmuseRoomRequirePwd.
    /// </summary>
    public class GameMsg_C2S_TryEnterAmusementRoom : GameMsgBase
    {
        public uint m_RoomId;

        public GameMsg_C2S_TryEnterAmusementRoom()
            : base(GameMsgType.MSG_C2S_TryEnterAmusementRoom)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoomId);
            return true;
        }
    }
}
