namespace LoveDance.Client.Network.Room
{
    /// <summary>
    /// The song, mode, level and scene chosen for the room. Wire order: m_nRoomType, m_nScene,
    /// m_nMusic, m_nMode, m_nLevel.
    /// </summary>
    public class GameMsg_C2S_ChangeMusicInfo : GameMsgBase
    {
        public byte m_nRoomType;
        public byte m_nScene;
        public short m_nMusic;
        public byte m_nMode;
        public byte m_nLevel;

        public GameMsg_C2S_ChangeMusicInfo()
            : base(GameMsgType.MSG_C2S_ChangeMusicInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nRoomType);
            DataOut.PutByte(m_nScene);
            DataOut.PutUShort((ushort)m_nMusic);
            DataOut.PutByte(m_nMode);
            DataOut.PutByte(m_nLevel);
            return true;
        }
    }
}
