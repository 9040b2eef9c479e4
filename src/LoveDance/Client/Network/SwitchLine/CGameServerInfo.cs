namespace LoveDance.Client.Network.SwitchLine
{
    /// <summary>
    /// One line of the game server as the account server lists it: its id and name, how many
    /// players are on it against its limit, and whether it is an audition line.
    /// </summary>
    public class CGameServerInfo : IDoDecode
    {
        public int m_nLineId;
        public string m_strServerName = string.Empty;
        public int m_nOnlinePlayersNum;
        public int m_nLimitNum;
        public bool m_bIsAuditionLine;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nLineId = DataIn.GetInt();
            m_strServerName = DataIn.GetPerfixString();
            m_nOnlinePlayersNum = DataIn.GetInt();
            m_nLimitNum = DataIn.GetInt();
            m_bIsAuditionLine = DataIn.GetBool();
        }
    }
}
