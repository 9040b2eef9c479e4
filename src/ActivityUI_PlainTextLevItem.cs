/*
 * Fills one reward level of the promotion page: the level title, a grid of item rewards with an
 * optional money cell, and the level's height. It reports that height to the page control, which
 * lowers its placement cursor so the next level goes below this one.
 */
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Data.Item;

//促销等级内容
public class ActivityUI_PlainTextLevItem : DragpanelItem
{
    [SerializeField]
    UILabel m_LevTitle;
    [SerializeField]
    UISimpleGrid m_RewardsGrid;
    [SerializeField]
    GameObject m_ItemPrefab;

    private ActivityUI_PlainTextControl m_Control;
    private DragpanelItemCache<GlobUI_GoodsItemEx> m_ItemCache;  //格子itemcache
    
    public void SetRewardLevItem(PlainTextInfo info, ActivityUI_PlainTextControl control,Transform checkboxRoot)
    {
        if (info == null)
        {
            Debug.Log("Set Reward Lev Item Error: info is null");
            return;
        }

        m_Control = control;

        m_LevTitle.text = info.m_ExtraStr;

        //整理按钮信息
        int itemCount = info.m_listItem.Count;
        if(info.m_nMoney > 0)
        {
            itemCount++;
        }
        // Lines are rounded up, and the height is 80% of the cell height per line plus a 30 gap; 3
        // items plus money with MaxPerLine 4 make 1 line, so with CellHeight 100 the report is 80
        // + 30 = 110.
        int lineCount = itemCount / m_RewardsGrid.MaxPerLine;

        if (itemCount % m_RewardsGrid.MaxPerLine != 0)
        {
            lineCount++;
        }

        Vector3 RewardPos = new Vector3(0f, lineCount * m_RewardsGrid.CellHeight * 0.8f, 0f);

        RewardPos.y += 30f;

        m_Control.SetItemRewardPos(RewardPos);

        InitItemList(info.m_listItem, info.m_nMoney, checkboxRoot, control);
    }

    //奖励物品种类
    private void InitItemList(System.Collections.Generic.List<RewardItemElem> itemList, int money, Transform checkboxRoot, ActivityUI_PlainTextControl control)
    {
        // The cell cache is created once per level item and reset before every refill; the money
        // cell is occupied last, after all the item cells.
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<GlobUI_GoodsItemEx>(m_ItemPrefab, m_RewardsGrid);
        }
        m_ItemCache.ResetCache();

        GlobUI_GoodsItemEx listItem = null;
        for (int i = 0; i < itemList.Count; i++)
        {
            listItem = m_ItemCache.OccupyItem();
            if (listItem != null)
            {
                listItem.InitGlobItem(itemList[i].m_nItemID, (uint)itemList[i].m_nCount, itemList[i].m_nMatune);

                listItem.SetRadioButtonRoot(checkboxRoot);
                if (control != null)
                {
                    listItem.SetPreviewHandler(control.OnClickPreview);
                }
            }
        }

        if (money != 0)
        {
            listItem = m_ItemCache.OccupyItem();

            if (listItem != null)
            {
                listItem.InitMoney(money);
            }
        }
    }
}
