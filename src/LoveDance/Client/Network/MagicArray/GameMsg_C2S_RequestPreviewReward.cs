namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// Asks for one page of the rewards of a magic array level. Wire order: m_nIndex, m_nLevel,
    /// m_nPage, m_nCount.
    /// </summary>
    public class GameMsg_C2S_RequestPreviewReward : GameMsgBase
    {
        public ushort m_nIndex;
        public byte m_nLevel;
        public int m_nPage;
        public int m_nCount;

        public GameMsg_C2S_RequestPreviewReward()
            : base(GameMsgType.MSG_C2S_RequestPreviewReward)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nIndex);
            DataOut.PutByte(m_nLevel);
            DataOut.PutInt(m_nPage);
            DataOut.PutInt(m_nCount);
            return true;
        }
    }
}
