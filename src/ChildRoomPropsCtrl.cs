/*
 * Lists the main player's expandable-bag items whose info reports IsChildRoomProps in an
 * overlapped grid, and uses one on the child currently brought out. Each show or refresh rebuilds
 * the filtered list, redraws the grid and sets the scroll bar. A click reported by a
 * ChildRoomPropsItem opens a yes/no box. Confirming sends a use-interact request with the child ID
 * and the item type. A response with error type 0 closes the window. The response handler is
 * registered in Start, so responses are handled only after Start has run.
 */
using LoveDance.Client.Network.Item;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Data;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Logic;
using LoveDance.Client.Data.Tips;

public class ChildRoomPropsCtrl : UIMenuWnd, IUpdatePageHandler
{
    [SerializeField]
    private OverlappedGrid m_UsePropsOverlapped;

    [SerializeField]
    private GameObject m_ScrollBarObj;

    /// <summary>
    /// Filtered props for the grid. It is cleared and refilled by every _InitWnd.
    /// </summary>
    private List<CItemBase> m_ItemList = new List<CItemBase>();

    /// <summary>
    /// Page state that the grid reports through OnUpdatePage. OnCloseUI resets both fields to 0.
    /// </summary>
    private int m_CurPage;

    private int m_TotalPage;

    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_childroomprops;
        }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        _InitWnd();
    }

    public override void OnRefreshWnd()
    {
        _InitWnd();
        base.OnRefreshWnd();
    }
    void _InitWnd()
    {
        // Cleared first so that repeated shows or refreshes don't add duplicate entries.
        m_ItemList.Clear();
        List<CItemBase> itemList = CommonLogicData.MainPlayer.RoleItem.GetItemList(Item_Column.ItemBagColumn_Expandable);
        if (itemList != null)
        {
            CItemBase item = null;
            for (int i = 0; i < itemList.Count; i++)
            {
                item = itemList[i];
                // Null items and items without info are skipped. A null or empty bag gives an
                // empty list and an empty grid.
                if (item!=null && item.ItemInfo!=null && item.ItemInfo.IsChildRoomProps())
                {
                    m_ItemList.Add(item);
                }
            }
        }
        RefreshItemGrid();
        RefreshScrollBar();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }

    void Start()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UseInterActRes, OnUseInterActRes);
    }

    /// <summary>
    /// Any nonzero error type leaves the window open, and no message is shown here.
    /// </summary>
    private void OnUseInterActRes(GameMsgBase Msg)
    {
        GameMSG_S2C_UseInterActRes response = Msg as GameMSG_S2C_UseInterActRes;
        if (null != response )
        {
            if (response.m_ErrorType == 0)
            {
                OnCloseUI();
            }
        }
    }

    private void RefreshScrollBar()
    {
        if (m_UsePropsOverlapped != null)
        {
            // The scroll bar shows only for more than five props. For example, 5 items hide it and
            // 6 show it. Nothing changes when the grid reference is missing.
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
            // This controller is passed both as the item controller and as the IUpdatePageHandler.
            // Each ChildRoomPropsItem casts the controller back to reach ClickItemRes.
            m_UsePropsOverlapped.RefreshGrid(m_ItemList, this, this);
        }
    }

    public void ClickItemRes(ChildRoomPropsItem propsItem)
    {
        if (propsItem == null)
        {
            return;
        }
        if (propsItem.ItemBase != null && propsItem.ItemBase.ItemInfo!=null)
        {
            // The request carries the item's type ID. The ID is boxed into the tips box's callback
            // argument, and UseItem unboxes it.
            uint itemID = propsItem.ItemBase.ItemInfo.m_nType;
            TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("ItemBag_SureUsing"), UseItem, itemID);
        }
    }

    /// <summary>
    /// Runs when the user confirms. If no child is brought out at that point, nothing is sent. The
    /// (uint) unbox needs a boxed uint, which is what ClickItemRes supplies.
    /// </summary>
    private void UseItem(object itemID)
    {
        if (ChildData.CurBringOutChildAttr != null)
        {
            MsgSender.SendMsg<GameMSG_C2S_UseInterAct>(delegate(GameMSG_C2S_UseInterAct msg) {
                if (msg != null)
                {
                    msg.m_nChild = ChildData.CurBringOutChildAttr.ChildID;
                    msg.m_nItemID = (uint)itemID;
                }
            }, GameMsgType.MSG_S2C_UseInterActRes);
        }
    }

    public void OnUpdatePage(int curPage, int totalPage)
    {
        m_CurPage = curPage;
        m_TotalPage = totalPage;
    }

    /// <summary>
    /// Page state is reset before hiding. OnHideWnd closes the window through UIMgr and then runs
    /// the base cleanup.
    /// </summary>
    void OnCloseUI()
    {
        m_CurPage = 0;
        m_TotalPage = 0;
        OnHideWnd();
    }

    public override void OnHideWnd()
    {
        UIMgr.CloseUI(this);
        base.OnHideWnd();
    }
}
