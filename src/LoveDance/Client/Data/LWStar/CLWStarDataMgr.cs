using System.Collections.Generic;

namespace LoveDance.Client.Data.LWStar
{
    /// <summary>
    /// The star hall's settings: help text, privileges, the title and daily medals of each charm
    /// level, and the medal exchange's suits (by index from 1, one list of items for each sex) and
    /// the bodies shown with a suit that has no cloth. No table or message of the first commit
    /// carries them, so each reads as its plain default: none.
    /// </summary>
    public class CLWStarDataMgr
    {
        private List<CLWStarPrivilegeInfo> m_PrivilegeInfoList = new List<CLWStarPrivilegeInfo>();

        public string HelpDoc
        {
            get { return string.Empty; }
        }

        public List<CLWStarPrivilegeInfo> PrivilegeInfoList
        {
            get { return m_PrivilegeInfoList; }
        }

        /// <summary>
        /// 0: no title.
        /// </summary>
        public uint GetTitleIDByCharmLv(int charmLv)
        {
            return 0;
        }

        public int GetDailyMedalByCharmLv(int charmLv)
        {
            return 0;
        }

        public bool ContainsSuit(short suitIndex)
        {
            return false;
        }

        public int ExchangeSuitCount()
        {
            return 0;
        }

        /// <summary>
        /// Null: the exchange has no suit.
        /// </summary>
        public List<CExchangeExtern> GetExchangeExtern(short suitIndex, byte sexType)
        {
            return null;
        }

        public IEnumerable<uint> GetSuperBodys(byte sexType)
        {
            return null;
        }
    }
}
