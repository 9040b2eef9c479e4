/*
 * Turns a server info-center record into a news entry for the message box by copying its fields
 * one to one.
 */
using System;
using LoveDance.Client.Network.MsgBox;

namespace LoveDance.Client.Logic.MsgBox
{
    public class MsgNewsInfo
    {
        public UInt32 m_nID = 0;
        public String m_StrIcon =String.Empty;
        public String m_strTitle =String.Empty;
        public String m_strData =String.Empty;
        public String m_strLink =String.Empty;
        public Boolean m_hasLink       = false;
        public Byte m_nType     = 0;
        public Byte m_nGroupID  = 0;
        /// <summary>
        /// Filled as is from the record's update time; no conversion to a date happens here.
        /// </summary>
        public UInt32 m_nTimeTicks = 0;

        public static MsgNewsInfo CopyFromInfoCenterTranFull(InfoCenterTranFull ict)
        {
            MsgNewsInfo msgInfo = new MsgNewsInfo();
            msgInfo.m_nID = ict.m_id;
            msgInfo.m_StrIcon = ict.m_icon;
            msgInfo.m_strTitle = ict.m_strTitle;
            msgInfo.m_strData = ict.m_strContext;
            msgInfo.m_strLink = ict.m_strHref;
            // The link flag is derived rather than sent: an href that is null or empty gives
            // false, and any other text gives true.
            msgInfo.m_hasLink = string.IsNullOrEmpty(msgInfo.m_strLink) ? false : true;
            msgInfo.m_nType = ict.m_type;
            msgInfo.m_nGroupID = ict.m_group;
            msgInfo.m_nTimeTicks = ict.m_updateTime;
            return msgInfo;
        } 
    }
}
