/*
 * Loads praise-count thresholds, each with a numerical reward and an item reward, and reports how
 * many more praises reach the next threshold. Load appends thresholds to PraiseCountList in file
 * order and stores the combined reward under each threshold in SelectionPraiseRewardDic.
 * GetRewardRemainCount scans that list.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network;

namespace LoveDance.Client.Data.Selection
{
    /// <summary>
    /// Bundles one threshold's rewards. Rewards is built once in the constructor, item first and
    /// then numerical, leaving out any null.
    /// </summary>
    public class SelectionPraiseRewardParam
    {
        public RewardItemElem m_RewardItem;
        public NumericalInfoImpl m_Numerical;
        public List<object> Rewards;

        public SelectionPraiseRewardParam(RewardItemElem item, NumericalInfoImpl numerical)
        {
            m_RewardItem = item;
            m_Numerical = numerical;
            Rewards = GetRewards();
        }

        private List<object> GetRewards()
        {
            List<object> result = new List<object>();
            if (null != m_RewardItem)
            {
                result.Add(m_RewardItem);
            }
            if (null != m_Numerical)
            {
                result.Add(m_Numerical);
            }
            return result;
        }
    }

    public class SelectionPraiseCountMgr : StaticDataMgrBase
    {
        public List<uint> PraiseCountList = new List<uint>();
        public Dictionary<uint, SelectionPraiseRewardParam> SelectionPraiseRewardDic = new Dictionary<uint, SelectionPraiseRewardParam>();

        /// <summary>
        /// Load does not clear earlier entries, so a second call appends to the list and
        /// dictionary.
        /// </summary>
        public bool Load(XQFileStream file)
        {
            bool bResult = false;
            if (null != file && file.IsOpen())
            {
                ushort Max_IDCount = 0;
                file.ReadUShort(ref Max_IDCount);
                string strPraiseCount = null;
                SelectionPraiseRewardParam info = null; 
                for (ushort ID = 0; ID < Max_IDCount; ++ID)
                {
                    // The threshold is read as a ushort. A repeated value makes Dictionary.Add
                    // throw ArgumentException.
                    uint Count = file.ReadUShort();
                    PraiseCountList.Add(Count);
                    strPraiseCount = file.ReadString();
                    NumericalInfoImpl NumericalInfo = CommonFunc.GetNumericalInfo(strPraiseCount);
                    strPraiseCount = file.ReadString();
                    RewardItemElem RewardItem = CommonFunc.GetRewardItem(strPraiseCount);
                    info = new SelectionPraiseRewardParam(RewardItem, NumericalInfo);
                    SelectionPraiseRewardDic.Add(Count, info);
                }
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Uses the first threshold, in list order, that exceeds dailyCount. For thresholds 5, 10,
        /// 20 and a dailyCount of 7, the result is 10 - 7 = 3. A dailyCount of 20 or more returns
        /// 0.
        /// </summary>
        public uint GetRewardRemainCount(uint dailyCount)
        {
            uint result = 0;
            for (int nIndex = 0, nLength = null != PraiseCountList ? PraiseCountList.Count : 0; nIndex < nLength; ++nIndex)
            {
                if (dailyCount < PraiseCountList[nIndex])
                {
                    result = PraiseCountList[nIndex] - dailyCount;
                    break;
                }
            }
            return result;
        }
    }
}
