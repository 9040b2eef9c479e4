using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A card's or gift pack's rewards in one grid: each entry is an item or a currency, shown by
/// GlobUI_GoodsItem in the list's order.
/// </summary>
public class MonthCard_RewardList : MonoBehaviour
{
    [SerializeField]
    private UISimpleGrid m_RewardsGrid;
    [SerializeField]
    private GameObject m_Preb;

    private DragpanelItemCache<GlobUI_GoodsItem> m_ItemCache;

    public void InitItemList(List<object> rewardList)
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<GlobUI_GoodsItem>(m_Preb, m_RewardsGrid);
        }
        m_ItemCache.ResetCache();

        if (rewardList != null)
        {
            for (int i = 0; i < rewardList.Count; i++)
            {
                GlobUI_GoodsItem item = m_ItemCache.OccupyItem();
                if (item != null)
                {
                    item.InitGlobItem(rewardList[i]);
                }
            }
        }
    }
}
