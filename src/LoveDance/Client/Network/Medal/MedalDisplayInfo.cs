namespace LoveDance.Client.Network.Medal
{
    /// <summary>
    /// A medal a player shows: its type and icon name, read in that order.
    /// </summary>
    public class MedalDisplayInfo
    {
        public int m_nType;

        public string m_strIcon = string.Empty;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nType = DataIn.GetInt();
            m_strIcon = DataIn.GetPerfixString();
        }
    }
}
