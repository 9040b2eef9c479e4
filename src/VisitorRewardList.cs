/*
 * Fills a scrolling grid of reward cells: one cell per item, then one for money and one for bound
 * coin when each is nonzero. The scroll position is reset at the end.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Network;

/// <summary>
/// 访客奖励列表
/// </summary>
public class VisitorRewardList : MonoBehaviour
{
    [SerializeField]
    private UIDraggablePanel    m_ParentPanel;
    [SerializeField]
    private UISimpleGrid        m_RewardsGrid;
    [SerializeField]
    private GameObject          m_Preb;

    private DragpanelItemCache<GlobUI_GoodsItem> m_ItemCache;

    public void InitItemList(List<RewardItemElem> itemList, int money, int bindMCoin)
    {
        if (m_ItemCache == null)
        {
            // The cache is created on the first call and reset on each call, so cells from an
            // earlier fill are reused.
            m_ItemCache = new DragpanelItemCache<GlobUI_GoodsItem>(m_Preb, m_RewardsGrid, m_ParentPanel);
        }
        m_ItemCache.ResetCache();

        // A null item list still shows the money and bound coin cells.
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                GlobUI_GoodsItem item = m_ItemCache.OccupyItem();
                if (item != null)
                {
                    item.InitGlobItem(itemList[i].m_nItemID, (uint)itemList[i].m_nCount, itemList[i].m_nMatune);
                }
            }
        }

        // A value of 0 adds no cell, so rewards of items only show no currency cells.
        if (money != 0)
        {
            GlobUI_GoodsItem item = m_ItemCache.OccupyItem();
            if (item != null)
            {
                item.InitMoney(money);
            }
        }
        if (bindMCoin != 0)
        {
            GlobUI_GoodsItem item = m_ItemCache.OccupyItem();
            if (item != null)
            {
                item.InitMbindcoin(bindMCoin);
            }
        }

        m_ParentPanel.ResetPosition();
    }
}
