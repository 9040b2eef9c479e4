/*
 * Parses the server-list JSON into server entries, upload and download endpoints and a version
 * string for the login screens. Parse fills the flat list from the "servers" array, then
 * SortServerList copies those entries into a display order grouped by sign. GetServerList hands
 * out that ordered copy, while GetServerInfoById searches the flat list. Any optional key that is
 * missing leaves its field at its initial value, so Version stays "1.0.0" when "versioncode" is
 * absent.
 */
using System;
using System.Collections.Generic;

using LoveDance.Client.Common.Json;

public class CParserServerInfo
{
    /// <summary>
    /// Holds entries in JSON order until SortServerList reorders it by descending id.
    /// </summary>
    private List<ServerInfo> m_ServerList = new List<ServerInfo>();
    /// <summary>
    /// Display order built by SortServerList; it holds the same ServerInfo objects as m_ServerList.
    /// </summary>
    private List<ServerInfo> m_SortServerList = new List<ServerInfo>();
    private IPInfo m_UploadIPInfo = new IPInfo();
    private IPInfo m_DownloadIPInfo = new IPInfo();

    private string m_strVersion = "1.0.0";

    public IPInfo UploadIPInfo
    {
        get { return m_UploadIPInfo; }
    }

    public IPInfo DownloadIPInfo
    {
        get { return m_DownloadIPInfo; }
    }

    public string Version
    {
        get { return m_strVersion; }
    }

    public void Parse(JsonNode_Object json)
    {
        if (json.ContainsKey("servers"))
        {
            // Each array element must be an object, because ServerInfo.Parse reads its keys
            // directly.
            for (int i = 0; i < (json["servers"] as JsonNode_Array).Count; ++i)
            {
                ServerInfo info = new ServerInfo();
                JsonNode_Object obj = (json["servers"] as JsonNode_Array)[i] as JsonNode_Object;
                info.Parse(obj);
                m_ServerList.Add(info);
            }
        }

        // Sorting must come after parsing because it reads m_ServerList; with no "servers" key
        // both lists stay empty.
        SortServerList();

        if (json.ContainsKey("upload"))
        {
            // Only the first element of the "upload" array is used; any further entries are
            // ignored.
            m_UploadIPInfo.Parse((json["upload"] as JsonNode_Array)[0] as JsonNode_Object);
        }


        if (json.ContainsKey("download"))
        {
            m_DownloadIPInfo.Parse((json["download"] as JsonNode_Array)[0] as JsonNode_Object);
        } 

        if(json.ContainsKey("versioncode"))
        {
            m_strVersion = (string)(json["versioncode"] as JsonNode_ValueString);
        }
    }

    void SortServerList()
    {
        // Comparing b to a orders ids from highest to lowest.
        m_ServerList.Sort((ServerInfo a, ServerInfo b) => { return b.m_ServerId.CompareTo(a.m_ServerId); });

        List<ServerInfo> comendServerInfoList = new List<ServerInfo>();
        List<ServerInfo> hotServerInfoList = new List<ServerInfo>();
        List<ServerInfo> normalServerInfoList = new List<ServerInfo>();

        // Example: after the sort, ids 9 Normal, 7 Hot, 5 Hot and 3 Commend become 3, 7, 5, 9.
        // Commended servers come first, then hot ones, then the rest, and each group keeps the
        // descending id order.
        for(int i = 0; i < m_ServerList.Count; i++)
        {
            if(m_ServerList[i].m_ServerSign == (int)ServerInfoItem.ServerSign.Commend)
            {
                comendServerInfoList.Add(m_ServerList[i]);
            }
            else if(m_ServerList[i].m_ServerSign == (int)ServerInfoItem.ServerSign.Hot)
            {
                hotServerInfoList.Add(m_ServerList[i]);
            }
            else
            {
                // Any sign other than Commend or Hot, including values with no enum member, falls
                // into the normal group.
                normalServerInfoList.Add(m_ServerList[i]);
            }
        }

        m_SortServerList.AddRange(comendServerInfoList);
        m_SortServerList.AddRange(hotServerInfoList);
        m_SortServerList.AddRange(normalServerInfoList);
    }

    public List<ServerInfo> GetServerList()
    {
        return m_SortServerList;
    }

    /// <summary>
    /// Returns the first entry with the given id from the unsorted list, or null when none matches.
    /// </summary>
    public ServerInfo GetServerInfoById(int id)
    {
        for( int i = 0; i < m_ServerList.Count; i++)
        {
            if(m_ServerList[i].m_ServerId == id)
            {
                return m_ServerList[i];
            }
        }

        return null;
    }

    public class ServerInfo
    {
        public int m_ServerId;
        public int m_ServerState;
        public int m_ServerSign;
        public string m_ServerName;
        public string m_ServerIp;
        public string m_ServerDes;
        public int m_ServerPort = 7750;

        public void Parse(JsonNode_Object json)
        {
            // Numeric fields arrive as JSON strings and are converted with AsInt.
            m_ServerId = (json["id"] as JsonNode_ValueString).AsInt();
            m_ServerState = (json["state"] as JsonNode_ValueString).AsInt();

            m_ServerName = (string)(json["name"] as JsonNode_ValueString);
            m_ServerIp = (string)(json["ip"] as JsonNode_ValueString);
            m_ServerDes = (string)(json["str"] as JsonNode_ValueString);
            // The sign comes from the "section" key and is compared with ServerInfoItem.ServerSign
            // values when sorting.
            m_ServerSign = (json["section"] as JsonNode_ValueString).AsInt();
            // The port is not read from the JSON; every parse sets it to 7750.
            m_ServerPort = 7750;
        }
    }

    /// <summary>
    /// One host and port pair, read from an object with "ip" and "port" keys; the port arrives as a
    /// string.
    /// </summary>
    public class IPInfo
    {
        public string m_IP;
        public int m_Port;

        public void Parse(JsonNode_Object json)
        {
            m_IP = (string)(json["ip"] as JsonNode_ValueString);
            m_Port = (json["port"] as JsonNode_ValueString).AsInt();
        }
    }
}
