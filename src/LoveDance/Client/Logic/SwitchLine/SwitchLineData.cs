using System.Collections.Generic;
using LoveDance.Client.Network.SwitchLine;

namespace LoveDance.Client.Logic.SwitchLine
{
    /// <summary>
    /// The lines of the game server as the account server last listed them, and the line the
    /// player is on.
    /// </summary>
    public static class SwitchLineData
    {
        public static int m_CurrentLineID = 0;

        private static List<CGameServerInfo> s_GameServerList = new List<CGameServerInfo>();

        public static List<CGameServerInfo> GetGameServerList()
        {
            return s_GameServerList;
        }

        public static void SetGameServerInfosList(GameMsg_Account_S2C_GetGameServersInfoRes ack)
        {
            s_GameServerList = ack.m_GameServerList;
        }
    }
}
