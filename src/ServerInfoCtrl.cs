/*
 * Shows the server selection popup. It fills a last-server label and the item list, then reports
 * the chosen server id back to the login control before hiding itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class ServerInfoCtrl : MonoBehaviour
{
    [SerializeField]
    UILabel m_LabelLastServerName;
    [SerializeField]
    ServerInfoList m_ServerInfoList;

    [SerializeField]
    LoginUI_Control m_LoginCtrl;

    /// <summary>
    /// The id that was selected when the popup opened; closing without a pick restores it.
    /// </summary>
    private int m_chooseSeverId = 0;

    public void Show(bool show, List<CParserServerInfo.ServerInfo> listServer, string lastServerName, int chooseSeverId)
    {
        // Hiding passes null and empty values, which is fine because Init runs only when showing.
        this.gameObject.SetActive(show);
        if (show)
        {
            this.Init(listServer, lastServerName, chooseSeverId);
        }
    }

    void Init(List<CParserServerInfo.ServerInfo> listServer, string lastServerName, int chooseSeverId)
    {
        if (m_LabelLastServerName != null)
        {
            m_LabelLastServerName.text = lastServerName;
        }

        if(m_ServerInfoList != null)
        {
            m_ServerInfoList.InitItemList(listServer, chooseSeverId);
        }

        m_chooseSeverId = chooseSeverId;
    }

    public void OnClickItem(CParserServerInfo.ServerInfo serverInfo)
    {
        // The clicked entry's id becomes the login control's current server.
        m_LoginCtrl.SetCurServer(serverInfo.m_ServerId);
        this.Show(false, null, string.Empty, 0); 
    }

    void OnClickClose()
    {
        // Closing reapplies the id in effect when the popup opened, so the login control's choice
        // is unchanged.
        m_LoginCtrl.SetCurServer(m_chooseSeverId);
        this.Show(false, null, string.Empty, 0);
    }
}
