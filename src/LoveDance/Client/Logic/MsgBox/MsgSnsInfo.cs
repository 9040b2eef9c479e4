/*
 * Builds a social entry for the message box from an info-center record, the same way as the news
 * entry but without a title.
 */
using System;
using LoveDance.Client.Network.MsgBox;

namespace LoveDance.Client.Logic.MsgBox
{
    public class MsgSnsInfo
    {
        public UInt32 m_nID = 0;
        public String m_StrIcon = String.Empty;
        public String m_strData = String.Empty;
        public String m_strLink = String.Empty;
        public Boolean m_hasLink = false;
        public Byte m_nType = 0;
        public Byte m_nGroupID = 0;
        public UInt32 m_nTimeTicks = 0;

        /// <summary>
        /// Returns a new instance on each call, so entries never share one object.
        /// </summary>
        public static MsgSnsInfo CopyFromInfoCenterTranFull(InfoCenterTranFull ict)
        {
            MsgSnsInfo msgInfo = new MsgSnsInfo();
            msgInfo.m_nID = ict.m_id;
            msgInfo.m_StrIcon = ict.m_icon;
            msgInfo.m_strData = ict.m_strContext;
            msgInfo.m_strLink = ict.m_strHref;
            // An href that is null or "" leaves m_hasLink false, and any non-empty href sets it to
            // true.
            msgInfo.m_hasLink = string.IsNullOrEmpty(msgInfo.m_strLink) ? false : true;
            msgInfo.m_nType = ict.m_type;
            msgInfo.m_nGroupID = ict.m_group;
            msgInfo.m_nTimeTicks = ict.m_updateTime;
            return msgInfo;
        }
    }
}
