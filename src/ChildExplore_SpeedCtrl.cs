/*
 * Lists the expandable bag items that count as child-explore speed-ups and lets the player spend
 * one on the current dock's task. _InitWnd stores the dock, filters the bag column into
 * m_ItemList, then hands that list to the overlapped grid and shows or hides the scroll bar. Each
 * row forwards its click to ClickItemRes. ClickItemRes compares the item's gene 2301 values with
 * the dock's end time, then either asks for confirmation before UseItem or shows a limit tip.
 * UseItem sends the speed-up request only while the dock is in the Doing state.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Network.Item;
using UnityEngine;

/// <summary>
/// 宝宝探险加速道具界面
/// </summary>
public class ChildExplore_SpeedCtrl : MonoBehaviour,IUpdatePageHandler
{
    [SerializeField]
    private OverlappedGrid m_UsePropsOverlapped;
    [SerializeField]
    private GameObject m_ScrollBarObj;

    /// <summary>
    /// Written by OnUpdatePage and reset to 0 by OnCloseUI.
    /// </summary>
    private int m_CurPage;
    private int m_TotalPage;
    /// <summary>
    /// Reused across openings and cleared at the start of each _InitWnd, so rows from an earlier
    /// opening never linger.
    /// </summary>
    private List<CItemBase> m_ItemList = new List<CItemBase>();
    /// <summary>
    /// When this is null, ClickItemRes skips the limit check and calls UseItem directly. UseItem
    /// then sees no dock and shows the ChildExplore_SpeedError_6 tip instead of sending anything.
    /// </summary>
    private ChildExploreDock m_CurrentDock;

    public void _InitWnd(ChildExploreDock dock)
    {
        m_CurrentDock = dock;
        m_ItemList.Clear();
        // A null result leaves m_ItemList empty. The grid is then refreshed with no rows, and the
        // scroll bar is hidden.
        List<CItemBase> bagItemList = CommonLogicData.MainPlayer.RoleItem.GetItemList(Item_Column.ItemBagColumn_Expandable);
        if (bagItemList != null)
        {
            CItemBase tempItem = null;
            for (int i = 0; i < bagItemList.Count; i++)
            {
                tempItem = bagItemList[i];
                // Null entries and entries without ItemInfo are skipped rather than throwing.
                if (tempItem != null && tempItem.ItemInfo != null && tempItem.ItemInfo.IsChildExploreSpeed())
                {
                    m_ItemList.Add(tempItem);
                }
            }
        }
        RefreshItemGrid();
        RefreshScrollBar();
    }

    private void RefreshScrollBar()
    {
        if (m_UsePropsOverlapped != null)
        {
            // With five or fewer entries the scroll bar is hidden; more entries show it again.
            if ((m_ItemList != null && m_ItemList.Count <= 5) || m_ItemList == null)
            {
                UIUtils.SetActive(m_ScrollBarObj, false);
            }
            else
            {
                UIUtils.SetActive(m_ScrollBarObj, true);
            }
        }
    }

    private void RefreshItemGrid()
    {
        if (m_UsePropsOverlapped != null && m_ItemList != null)
        {
            // This object is passed in both slots. SetOverlappedItemCtrl on each row casts the
            // controller back to ChildExplore_SpeedCtrl, and the class implements
            // IUpdatePageHandler for OnUpdatePage.
            m_UsePropsOverlapped.RefreshGrid(m_ItemList, this, this);
        }
    }

    public void ClickItemRes(ChildExplore_SpeedItem speedItem)
    {
        if (speedItem == null) return;
        if (speedItem.ItemBase == null) return;
        if (speedItem.ItemBase.ItemInfo == null) return;
        // The item's m_nType is what the request sends as its item ID.
        uint itemID = speedItem.ItemBase.ItemInfo.m_nType;
        if (m_CurrentDock == null)
        {
            UseItem(itemID);
            return;
        }
        // If the item has no gene 2301 while a dock is set, neither branch below runs, so the
        // click does nothing.
        GeneInfo speedLimit = speedItem.ItemBase.ItemInfo.GetGeneInfo(2301);
        if (speedLimit != null)
        {
            // For example, with m_EndTime 7200 and m_nParam2 3600, the confirm box appears. With
            // m_EndTime 3000, only the limit tip built from m_nParam2 appears. The confirm text
            // uses m_nParam1 instead.
            if (m_CurrentDock.m_EndTime > speedLimit.m_nParam2)
            {
                // UseItem receives itemID boxed as object and unboxes it with (uint), so the value
                // passed here has to stay a uint.
                TipsBoxControl.ShowYesNoTipsBox(SystemTips.GetTipsContent("ChildExplore_SpeedTime", speedItem.ItemBase.ItemInfo.m_strName, GetHourTime(speedLimit.m_nParam1), GetMintuesTime(speedLimit.m_nParam1)), UseItem, itemID);
            }
            else
            {
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ChildExplore_SpeedLimit", GetHourTime(speedLimit.m_nParam2), GetMintuesTime(speedLimit.m_nParam2)));
            }
        }
    }

    private void UseItem(object itemID)
    {
        // The dock state is checked again here because a confirmation box can be answered some
        // time after the click.
        if (m_CurrentDock != null && m_CurrentDock.m_State == ChildExploreState.Doing)
        {
            // The lambda fills the outgoing message. The last argument names the server reply type
            // that goes with it.
            MsgSender.SendMsg<GameMSG_C2S_RequestSpeedUp>((msg) =>
            {
                if (msg != null)
                {
                    msg.m_nTaskID = m_CurrentDock.m_TaskID;
                    msg.m_ItemID = (uint)itemID;
                }
            }, GameMsgType.MSG_S2C_RequestSpeedUpRes);
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ChildExplore_SpeedError_6"));
        }
    }

    /// <summary>
    /// Negative input and a zero hour both give "0" rather than "00". Any other hour is padded to
    /// two digits, so 5 becomes "05".
    /// </summary>
    private string GetHourTime(float times)
    {
        string hour = null;
        if (times >= 0)
        {
            GameTime time = new GameTime(times);
            if(time.Hour == 0)
            {
                hour = "0";
            }
            else
            {
                hour = time.Hour.ToString("D2");
            }
        }
        else
        {
            hour = "0";
        }
        return hour;
    }

    /// <summary>
    /// Follows the same rules as GetHourTime, applied to the minute: negative or zero gives "0",
    /// and 7 becomes "07".
    /// </summary>
    private string GetMintuesTime(float times)
    {
        string min = null;
        if (times >= 0)
        {
            GameTime time = new GameTime(times);
            if (time.Minute == 0)
            {
                min = "0";
            }
            else
            {
                min = time.Minute.ToString("D2");
            }
        }
        else
        {
            min = "0";
        }
        return min;
    }

    public void OnUpdatePage(int curPage, int totalPage)
    {
        m_CurPage = curPage;
        m_TotalPage = totalPage;
    }

    /// <summary>
    /// Clearing m_CurrentDock sends any later click down the null-dock path in ClickItemRes.
    /// </summary>
    private void OnCloseUI()
    {
        m_CurPage = 0;
        m_TotalPage = 0;
        m_CurrentDock = null;
        UIUtils.SetActive(this, false);
    }
}
