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
        /// <summary>
        /// Null for an id the table lacks (a negative id too).
        /// </summary>
        public static CTitleInfo GetTitleInfoByID(int id)
        {
            return id >= 0 ? StaticData.TitleDataMgr.GetTitleInfoByID((uint)id) : null;
        }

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
