using System.Collections.Generic;
using LoveDance.Client.Data.LWStar;

namespace LoveDance.Client.Data
{
    /// <summary>
    /// The star hall's settings the panels read. No table or message of the first commit carries
    /// them, so they keep their plain default.
    /// </summary>
    public static class LWStarDataMgr
    {
        /// <summary>
        /// The star hall's help text (none).
        /// </summary>
        public static string HelpDoc
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The star privileges (none).
        /// </summary>
        public static List<CLWStarPrivilegeInfo> GetPrivilegeInfoList
        {
            get { return s_PrivilegeInfoList; }
        }

        /// <summary>
        /// The title of a charm level (0: none).
        /// </summary>
        public static int GetTitleIDByCharmLv(int charmLv)
        {
            return 0;
        }

        private static List<CLWStarPrivilegeInfo> s_PrivilegeInfoList = new List<CLWStarPrivilegeInfo>();
    }
}
