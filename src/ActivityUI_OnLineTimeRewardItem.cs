/*
 * Builds one row of the online-time reward list. SetRewardItem fills the target text and sets the
 * claim button's label and enabled state by comparing the row's index with the shared current
 * index in AllActivityData. It then reports the row's height to the owning control and fills the
 * reward grid. Reward icons come from a reusable cell cache, and the money reward, if any, takes
 * the cell after the item rewards. The claim button only forwards to the control, which holds the
 * state for the actual claim.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Data.Tips;

//在线有礼内细节
public class ActivityUI_OnLineTimeRewardItem : DragpanelItem
{
    [SerializeField]
    UILabel m_RewardTarget;
    [SerializeField]
    UIImageButton m_GetRewardBtn;
    [SerializeField]
    UILabel m_BtnWord;//提交？兑换？领奖？
    [SerializeField]
    UISimpleGrid m_RewardsGrid;
    [SerializeField]
    GameObject m_ItemPrefab;

    private ActivityUI_OnLineTimeRewardControl m_Control;
    private DragpanelItemCache<GlobUI_GoodsItemEx> m_ItemCache;  //格子itemcache
    
    //设置该项信息 
    public void SetRewardItem(OnLineTimeItem info, ActivityUI_OnLineTimeRewardControl control,Transform checkboxRoot)
    {
        if (info == null)
        {
            Debug.Log("Set Reward Item Error: info is null");
            return;
        }

        m_Control = control;

        // Slot 0 is left null; the row index and the formatted required time fill slots 1 and 2 of
        // the tip template.
        string[] strReplace = new string[3] { null, info.m_nIndex.ToString(), SetRequiareTime((int)info.m_nRequireTime) };

        m_RewardTarget.text = SystemTips.GetTipsContent("OnLineTime_Target", strReplace);	

        // Each row starts disabled and plain, so a reused row never keeps the outline or enabled
        // state of an earlier entry; only the current, claimable row turns them back on.
        m_BtnWord.effectStyle = UILabel.Effect.None;
        m_GetRewardBtn.isEnabled = false;

        // A current index of 0 marks every row as already claimed; otherwise rows past the current
        // one show the claim text but stay disabled, and rows before it count as already claimed.
        if (AllActivityData.m_OnLineTimeInfo.m_CurIndex == 0)
        {
            m_BtnWord.text = SystemTips.GetTipsContent("ChargeReward_AlreadyGet");
        }
        else if (info.m_nIndex > AllActivityData.m_OnLineTimeInfo.m_CurIndex)
        {
            m_BtnWord.text = SystemTips.GetTipsContent("ChargeReward_GetReward");
        }
        else if (info.m_nIndex == AllActivityData.m_OnLineTimeInfo.m_CurIndex)
        {
            m_BtnWord.text = SystemTips.GetTipsContent("ChargeReward_GetReward");
            if (AllActivityData.m_OnLineTimeInfo.CanGetReward())
            {
                m_BtnWord.effectStyle = UILabel.Effect.Outline;
                m_GetRewardBtn.isEnabled = true;
            }
        }
        else
        {
            m_BtnWord.text = SystemTips.GetTipsContent("ChargeReward_AlreadyGet");
        }

        //整理按钮信息
        int itemCount = info.m_listItem.Count;

        if(info.m_nMoney > 0)
        {
            itemCount++;
        }

        // Lines are rounded up: 5 items plus money make 6 cells, and with MaxPerLine 4 that is 1
        // full line plus a remainder, so 2 lines.
        int lineCount = itemCount / m_RewardsGrid.MaxPerLine;

        if (itemCount % m_RewardsGrid.MaxPerLine != 0)
        {
            lineCount++;
        }
        // The height is 80% of the cell height per line plus an 80 gap; with 2 lines and
        // CellHeight 100 it is 160 + 80 = 240, which goes to the control.
        Vector3 RewardPos = new Vector3(0f, lineCount * m_RewardsGrid.CellHeight * 0.8f, 0f);

        RewardPos.y += 80f;

        m_Control.SetRewardPos(RewardPos);

        InitItemList(info.m_listItem, info.m_nMoney, checkboxRoot, control);
    }

    //设置时间限制
    private string SetRequiareTime(int times)
    {
        // Days are folded into hours and any zero part is left out, so a GameTime of 1 day, 2
        // hours, 30 minutes and 0 seconds yields "26" plus the hour text, then "30" plus the
        // minute text; if every part is zero the result is an empty string.
        string time = string.Empty;
        GameTime info = new GameTime(times);

        if (info.Hour > 0 || info.Day > 0)
        {
            time = time + ((int)(info.Hour + info.Day * 24)).ToString() + SystemTips.GetTipsContent("ItemBag_Hour");
        }
        if (info.Minute > 0)
        {
            time = time + (info.Minute).ToString() + SystemTips.GetTipsContent("ItemBag_Minute");
        }
        if (info.Second > 0)
        {
            time = time + (info.Second).ToString() + SystemTips.GetTipsContent("ItemBag_Second");
        }

        return time;
    }
    //领取某项奖励
    private void OnClickGetBtn()
    {
        m_Control.ClickGetReward();
    }

    //奖励物品种类
    private void InitItemList(List<RewardItemElem> itemList,int money,Transform checkboxRoot, ActivityUI_OnLineTimeRewardControl control)
    {
        // The cache is built once per row and reused, and ResetCache runs before every refill of
        // this entry's cells.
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

        // The money cell is occupied after the loop, so it follows all the item cells in the grid.
        if (money != 0)
        {
            GlobUI_GoodsItem moneyItem = m_ItemCache.OccupyItem();

            if (moneyItem != null)
            {
                moneyItem.InitMoney(money);
            }
        }
    }
}
