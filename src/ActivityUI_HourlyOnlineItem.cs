/*
 * Shows one hourly-online reward entry with its date range, trigger time and a grid of reward
 * cells. SetItemInfo fills the labels and reports the entry's height to
 * ActivityUI_HourlyOnlineControl through SetRewardPos, so the next entry is placed below it.
 * InitItemList then fills the grid from a reused cell cache, and goods cells forward preview
 * clicks to the control.
 */
using UnityEngine;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Common;
using System;

public class ActivityUI_HourlyOnlineItem : DragpanelItem
{
    [SerializeField]
    private UILabel m_ActiveTime;           // 活动时间
    [SerializeField]
    private UILabel m_ActiveTriggerTime;    // 触发时间
    [SerializeField]
    private UISimpleGrid m_RewardsGrid;     // 物品栏
    [SerializeField]
    private GameObject m_ItemPrefab;        // 物品条目

    private ActivityUI_HourlyOnlineControl m_Control;   // 拖动面板控制器

    private DragpanelItemCache<GlobUI_GoodsItemEx> m_ItemCache; // 奖励缓存器

    /// <summary>
    /// 设置奖励面板.
    /// <param name="info">奖励信息</param>
    /// </summary>
    public void SetItemInfo(HourlyOnlineItem info, ActivityUI_HourlyOnlineControl control, bool bShowDateTime, Transform checkboxRoot)
    {
        if (info == null)
        {
            Debug.Log("Set Hourly Online Item Error: info is null");
            return;
        }

        m_Control = control;

        string[] strParam = new string[3];

        strParam[1] = info.m_datetimeStart.ToString("yyyy-MM-dd");
        strParam[2] = info.m_datetimeEnd.ToString("yyyy-MM-dd");

        // Dates are compared as day strings, so a range that starts and ends on the same day uses
        // the single-date template.
        if (strParam[1].CompareTo(strParam[2]) == 0)
        {
            m_ActiveTime.text = SystemTips.GetTipsContent("AcitveTime_BeginOnly", strParam);
        }
        else
        {
            m_ActiveTime.text = SystemTips.GetTipsContent("Activity_HourlyOnline_AcitveTime", strParam);
        }

        // The text is set even when hidden; the control passes false when the previous entry had
        // the same range.
        m_ActiveTime.gameObject.SetActive(bShowDateTime);

        // Two-digit padding, e.g. hour 9 and minute 5 show 09:05.
        m_ActiveTriggerTime.text = info.m_nTriggerHour.ToString("d2") + ":" + info.m_nTriggerMin.ToString("d2");

        int nItemCount = info.m_listItem.Count;

        // Money takes one extra cell when positive; entries here have no bound-coin cell.
        if(info.m_nMoney > 0)
        {
            nItemCount += 1;
        }

        // Rounds up to whole rows, e.g. 5 cells at 4 per line give 2.
        int nLine = nItemCount / m_RewardsGrid.MaxPerLine;
        if (nItemCount % m_RewardsGrid.MaxPerLine != 0)
        {
            ++nLine;
        }

        // For example, 2 rows at cell height 100 give 2 * 100 * 0.8 + 20 = 180 for the control's
        // cursor.
        Vector3 offset = new Vector3( 0.0f, nLine * m_RewardsGrid.CellHeight * 0.8f, 0.0f);
        offset.y += 20.0f;
        m_Control.SetRewardPos( offset);

        InitItemList(info.m_listItem, info.m_nMoney, checkboxRoot ,control);
    }

    private void OnClickGetBtn()
    {
    }

    /// <summary>
    /// 初始化礼品列表
    /// </summary>
    private void InitItemList(List<RewardItemElem> itemList, int money, Transform checkboxRoot, ActivityUI_HourlyOnlineControl control)
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<GlobUI_GoodsItemEx>(m_ItemPrefab, m_RewardsGrid);
        }

        // Reset so a reused entry recycles its earlier cells.
        m_ItemCache.ResetCache();

        for (int i = 0; i < itemList.Count; ++i)
        {
            GlobUI_GoodsItemEx item = m_ItemCache.OccupyItem();

            if (item != null)
            {
                item.InitGlobItem(itemList[i].m_nItemID, (uint)itemList[i].m_nCount, itemList[i].m_nMatune);
                item.SetRadioButtonRoot(checkboxRoot);

                if (control != null)
                {
                    item.SetPreviewHandler(new Callback<CItemInfo>(control.OnClickPreview));
                }
            }
        }

        // The money cell comes after the goods cells and gets no preview handler.
        if (money != 0)
        {
            GlobUI_GoodsItem item = m_ItemCache.OccupyItem();
            if (item != null)
            {
                item.InitMoney(money);
            }
        }
    }
}
