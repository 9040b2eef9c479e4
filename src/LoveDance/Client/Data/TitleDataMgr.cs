using System.Collections.Generic;
using LoveDance.Client.Data.Title;

namespace LoveDance.Client.Data
{
    /// <summary>
    /// The title table's lookups as the callers write them without StaticData: each asks the
    /// loaded table, StaticData.TitleDataMgr.
    /// </summary>
    public static class TitleDataMgr
    {
        public static List<CChildTitleInfo> GetChildTitleInfoList()
        {
            return StaticData.TitleDataMgr.GetChildTitleInfoList();
        }

        public static CChildTitleInfo GetChildTitleInfoByID(uint id)
        {
            return StaticData.TitleDataMgr.GetChildTitleInfoByID(id);
        }
    }
}
