/*
 * Holds selection time records keyed by period. Load clears the table and refills it through the
 * base _Load. Lookup by period returns null when the period is absent.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network;

namespace LoveDance.Client.Data.Selection
{
    public class SelectionTimeMgr : StaticDataMgrBase
    {
        private Dictionary<uint, SelectionTimeInfo> m_SelectionTimeDic = new Dictionary<uint, SelectionTimeInfo>();

        /// <summary>
        /// Exposes the live dictionary, so callers see later reloads and can change its contents.
        /// </summary>
        public Dictionary<uint, SelectionTimeInfo> SelectionTimeDic
        {
            get { return m_SelectionTimeDic; }
        }

        public bool Load(XQFileStream file)
        {
            bool bResult = false;
            if (null != file && file.IsOpen())
            {
                m_SelectionTimeDic.Clear();
                _Load(file, m_SelectionTimeDic);
                bResult = true;
            }
            return bResult;
        }

        public SelectionTimeInfo GetSelectionTimeInfoByPeriod(uint period)
        {
            SelectionTimeInfo info = null;
            m_SelectionTimeDic.TryGetValue(period, out info);
            return info;
        }
    }
}
