/*
 * Fills eight selection-event managers in StaticData from one binary buffer: the buffer is opened
 * once as an XQFileStream and the same stream is handed to each manager's Load in a fixed order,
 * from the time table through the extra table. Each manager is handled on its own, so a null
 * manager or a failed load logs its own error and the remaining managers still load. The stream is
 * closed after the last one.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Common.Helper;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Selection;
using UnityEngine;

namespace LoveDance.Client.Logic.Ress
{
    public class SelectionDataLoader : StaticDataLoader
    {
        public SelectionDataLoader()
        {
        }

        public override void LoadDataFromBuffer(byte[] bytes)
        {
            XQFileStream xqFile = new XQFileStream();
            if (xqFile != null)
            {
                xqFile.Open(bytes);
            }

            // Time settings load first; each later manager receives the stream after every manager
            // above it has been given it.
            SelectionTimeMgr timeMgr = StaticData.SelectionTimeMgr;
            if (timeMgr != null)
            {
                // A false result is only logged; nothing is rolled back and the method carries on
                // to the next manager.
                bool bLoad = timeMgr.Load(xqFile);
                if (!bLoad)
                {
                    Debug.LogError("SelectionTimeMgr load data failed!");
                }
            }
            else
            {
                Debug.LogError("SelectionTimeMgr is null!");
            }

            SelectionVipMgr vipMgr = StaticData.SelectionVipMgr;
            if (vipMgr != null)
            {
                // Runs whether or not the time table loaded, so a failure above does not stop this
                // one.
                bool bLoad = vipMgr.Load(xqFile);
                if (!bLoad)
                {
                    Debug.LogError("SelectionVipMgr load data failed!");
                }
            }
            else
            {
                Debug.LogError("SelectionVipMgr is null!");
            }

            SelectionPraiseCountMgr praiseCountMgr = StaticData.SelectionPraiseCountMgr;
            if (praiseCountMgr != null)
            {
                bool bLoad = praiseCountMgr.Load(xqFile);
                if (!bLoad)
                {
                    Debug.LogError("SelectionPraiseCountMgr load data failed!");
                }
            }
            else
            {
                Debug.LogError("SelectionPraiseCountMgr is null!");
            }

            SelectionGiftMgr giftMgr = StaticData.SelectionGiftMgr;
            if (giftMgr != null)
            {
                // Gift settings sit between the praise count table and the two ranking reward
                // tables in the load order.
                bool bLoad = giftMgr.Load(xqFile);
                if (!bLoad)
                {
                    Debug.LogError("SelectionGiftMgr load data failed!");
                }
            }
            else
            {
                Debug.LogError("SelectionGiftMgr is null!");
            }

            SelectionPraiseRankingRewardMgr praiseRankingMgr = StaticData.SelectionPraiseRankingRewardMgr;
            if (praiseRankingMgr != null)
            {
                // The praise and present ranking rewards load back to back, praise first.
                bool bLoad = praiseRankingMgr.Load(xqFile);
                if (!bLoad)
                {
                    Debug.LogError("SelectionPraiseRankingRewardMgr load data failed!");
                }
            }
            else
            {
                Debug.LogError("SelectionPraiseRankingRewardMgr is null!");
            }

            SelectionPresentRankingRewardMgr presentRankingMgr = StaticData.SelectionPresentRankingRewardMgr;
            if (presentRankingMgr != null)
            {
                bool bLoad = presentRankingMgr.Load(xqFile);
                if (!bLoad)
                {
                    Debug.LogError("SelectionPresentRankingRewardMgr load data failed!");
                }
            }
            else
            {
                Debug.LogError("SelectionPresentRankingRewardMgr is null!");
            }

            SelectionMallExchangeMgr mallExchangeMgr = StaticData.SelectionMallExchangeMgr;
            if (mallExchangeMgr != null)
            {
                // Mall exchange is the seventh of the eight loads.
                bool bLoad = mallExchangeMgr.Load(xqFile);
                if (!bLoad)
                {
                    Debug.LogError("SelectionMallExchangeMgr load data failed!");
                }
            }
            else
            {
                Debug.LogError("SelectionMallExchangeMgr is null!");
            }

            SelectionExtraMgr extraMgr = StaticData.SelectionExtraMgr;
            if (extraMgr != null)
            {
                // Extra settings load last, right before the stream is closed.
                bool bLoad = extraMgr.Load(xqFile);
                if (!bLoad)
                {
                    Debug.LogError("SelectionExtraMgr load data failed!");
                }
            }
            else
            {
                Debug.LogError("SelectionExtraMgr is null!");
            }

            // Closed only after all eight managers have been handed the stream, including those
            // whose load failed.
            xqFile.Close();
        }
    }
}
