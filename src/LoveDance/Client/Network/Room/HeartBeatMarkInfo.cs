namespace LoveDance.Client.Network.Room
{
    /// <summary>
    /// The sweet value of one heart-beat team: team byte, then the value.
    /// </summary>
    public class HeartBeatMarkInfo
    {
        public byte m_nTeam;
        public uint m_HeartBeatMark;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nTeam = DataIn.GetByte();
            m_HeartBeatMark = DataIn.GetUInt();
        }
    }
}
