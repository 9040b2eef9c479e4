using System.Collections.Generic;
using LoveDance.Client.Data.LWStar;

namespace LoveDance.Client.Data
{
    /// <summary>
    /// The star hall's settings as the panels read them without StaticData: each asks the loaded
    /// settings, StaticData.LWStarDataMgr.
    /// </summary>
    public static class LWStarDataMgr
    {
        public static string HelpDoc
        {
            get { return StaticData.LWStarDataMgr.HelpDoc; }
        }

        public static List<CLWStarPrivilegeInfo> GetPrivilegeInfoList
        {
            get { return StaticData.LWStarDataMgr.PrivilegeInfoList; }
        }

        public static int GetTitleIDByCharmLv(int charmLv)
        {
            return (int)StaticData.LWStarDataMgr.GetTitleIDByCharmLv(charmLv);
        }
    }
}
