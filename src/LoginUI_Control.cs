using UnityEngine;

using LoveDance.Client.Data.Setting;

/// <summary>
/// The login screen's server choice: it keeps the parsed server list, and the server set as
/// current becomes the game server to connect to (ServerSetting) and the one remembered for the
/// next start (PlayerSetting.LastServerID).
/// </summary>
public class LoginUI_Control : MonoBehaviour
{
    private CParserServerInfo m_ServerInfo = null;

    public void InitServerList(CParserServerInfo serverInfo)
    {
        m_ServerInfo = serverInfo;
    }

    /// <summary>
    /// An id the list lacks changes nothing.
    /// </summary>
    public void SetCurServer(int serverId)
    {
        CParserServerInfo.ServerInfo info = m_ServerInfo != null ? m_ServerInfo.GetServerInfoById(serverId) : null;
        if (info != null)
        {
            ServerSetting.ServerIP = info.m_ServerIp;
            ServerSetting.ServerPort = info.m_ServerPort;
            PlayerSetting.LastServerID = serverId;
        }
    }
}
