using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Network;

/// <summary>
/// A reward list in one grid: the items first, then money, then bound coins (a zero adds no cell).
/// </summary>
public class RewardUI_RewardList : MonoBehaviour
{
    [SerializeField]
    private UISimpleGrid m_RewardsGrid;
    [SerializeField]
    private GameObject m_Preb;

    private DragpanelItemCache<GlobUI_GoodsItem> m_ItemCache;

    public void InitItemList(List<RewardItemElem> itemList, int money)
    {
        InitItemList(itemList, money, 0);
    }

    public void InitItemList(List<RewardItemElem> itemList, int money, int bindMCoin)
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<GlobUI_GoodsItem>(m_Preb, m_RewardsGrid);
        }
        m_ItemCache.ResetCache();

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
    }
}
