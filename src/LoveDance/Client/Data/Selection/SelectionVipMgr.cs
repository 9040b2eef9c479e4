/*
 * Holds VIP limit records keyed by VIP level. Each Load clears the table before refilling it
 * through the base _Load. The getter returns null for an unknown level.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Selection
{
    public class SelectionVipMgr : StaticDataMgrBase
    {
        private Dictionary<uint, SelectionVipInfo> m_SelectionVipDic = new Dictionary<uint, SelectionVipInfo>();

        public bool Load(XQFileStream file)
        {
            bool bResult = false;
            if (null != file && file.IsOpen())
            {
                // Clearing first keeps records from an earlier load out of the new table.
                m_SelectionVipDic.Clear();
                _Load(file, m_SelectionVipDic);
                bResult = true;
            }
            return bResult;
        }

        public SelectionVipInfo GetSelectionVipInfoByVipLevel(uint viplevel)
        {
            SelectionVipInfo info = null;
            m_SelectionVipDic.TryGetValue(viplevel, out info);
            return info;
        }
    }
}
