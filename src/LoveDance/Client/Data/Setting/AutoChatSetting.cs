/*
 * Keeps the auto-chat preferences in a lazily created singleton backed by AutoChatSetting.ini
 * inside a configured directory. The first access to any property builds the file path from
 * s_ConfDir. If the file is missing, it writes default values, then loads the ini and copies each
 * key into a field. Each static getter reads the cached field. Each setter updates both the field
 * and the matching key in the AutoChat section of the XQIni object.
 */
using UnityEngine;
using System.IO;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;

namespace LoveDance.Client.Data.Setting
{
    public class AutoChatSetting
    {
        private static AutoChatSetting s_AutoChatSetting = null;
        private uint m_nRoleID;
        private int m_nAutoCount;
        private XQIni m_AutoChatData = new XQIni();
        private string m_strAutoContent = string.Empty;
        private int m_nCumulateCount = 1;
        private string m_strHoldTime = string.Empty;
        private static string s_ConfDir = string.Empty;

        public static uint RoleID
        {
            get { return autoChatSetting.m_nRoleID; }
            set
            {
                // Writes to the ini only when the value changes. s_AutoChatSetting is non-null
                // here because reading autoChatSetting in this condition has already created it.
                if (autoChatSetting.m_nRoleID != value)
                {
                    autoChatSetting.m_nRoleID = value;
                    s_AutoChatSetting.m_AutoChatData.SetInt("AutoChat", "RoleID",(int)value);
                }
            }
        }
        public static string AutoContent
        {
            get { return autoChatSetting.m_strAutoContent; }
            set
            {
                // AutoContent and HoldTime write to the ini on every set, even when the value is
                // unchanged.
                autoChatSetting.m_strAutoContent = value;
                s_AutoChatSetting.m_AutoChatData.SetString("AutoChat", "ChatContent", value);
            }
        }
        public static string HoldTime
        {
            get { return autoChatSetting.m_strHoldTime; }
            set
            {
                autoChatSetting.m_strHoldTime = value;
                s_AutoChatSetting.m_AutoChatData.SetString("AutoChat", "HoldTime", value);
            }
        }
        public static int AutoCount
        {
            get { return autoChatSetting.m_nAutoCount; }
            set
            {
                if (autoChatSetting.m_nAutoCount != value)
                {
                    autoChatSetting.m_nAutoCount = value;
                    s_AutoChatSetting.m_AutoChatData.SetInt("AutoChat", "ChatCount", value);
                }
            }
        }
        public static int CumulateCount
        {
            get { return autoChatSetting.m_nCumulateCount; }
            set
            {
                if (autoChatSetting.m_nCumulateCount != value)
                {
                    autoChatSetting.m_nCumulateCount = value;
                    // The key CulumateCount must match the one written in the default file and
                    // read back in the getter, or the value falls back to 1.
                    s_AutoChatSetting.m_AutoChatData.SetInt("AutoChat", "CulumateCount", value);
                }
            }
        }

        private static AutoChatSetting autoChatSetting
        {
            get
            {
                if (s_AutoChatSetting == null)
                {
                    s_AutoChatSetting = new AutoChatSetting();
                    string verFile = s_ConfDir + "AutoChatSetting.ini";
                    // Defaults are written only when the file is missing; an existing file is
                    // loaded as it is.
                    if (!File.Exists(verFile))
                    {
                        using (StreamWriter sw = new StreamWriter(verFile, false, CommonFunc.GetCharsetEncoding()))
                        {
                            sw.WriteLine("[AutoChat]");
                            sw.WriteLine("RoleID=" + 0);
                            sw.WriteLine("ChatContent=" +"aa");
                            sw.WriteLine("ChatCount=" +0);
                            sw.WriteLine("CulumateCount=" + 1);
                            sw.WriteLine("HoldTime=01/01/2015 00:00");
                            sw.Close();
                        }
                    }
                    s_AutoChatSetting.m_AutoChatData.LoadIni(verFile, false, false);
                    s_AutoChatSetting.m_nRoleID = (uint)s_AutoChatSetting.m_AutoChatData.GetInt("AutoChat","RoleID",0);
                    // GetString defaults to null, so a missing key leaves the content or hold time
                    // null rather than empty.
                    s_AutoChatSetting.m_strAutoContent = s_AutoChatSetting.m_AutoChatData.GetString("AutoChat", "ChatContent",null);
                    s_AutoChatSetting.m_nAutoCount = s_AutoChatSetting.m_AutoChatData.GetInt("AutoChat","ChatCount",0);
                    s_AutoChatSetting.m_nCumulateCount = s_AutoChatSetting.m_AutoChatData.GetInt("AutoChat","CulumateCount",1);
                    s_AutoChatSetting.m_strHoldTime = s_AutoChatSetting.m_AutoChatData.GetString("AutoChat","HoldTime",null);
                }
                return s_AutoChatSetting;
            }
        }

        /// <summary>
        /// Must run before any property access, since the path is built once, on first access.
        /// Setting a different directory afterwards does not reload the instance that already
        /// exists.
        /// </summary>
        public static void InitAutoChatSetting(string confDir)
        {
            s_ConfDir = confDir;
        }
    }
}
