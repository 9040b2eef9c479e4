/*
 * Shows child growth props of one type (play, study or food) in an overlapped grid for a given
 * child. OpenPorpsUIByType gets the list from ChildData, sets the title sprite and, for food, the
 * eat-times counter, then refreshes the grid and scroll bar. Clicking a ChildGrowUpItem passes its
 * item type and the child's ID to ChildHomeCtrl.MutipleUseItem. The grid reports paging through
 * OnUpdatePage, and closing resets that state and the child before deactivating.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic;
using LoveDance.Client.Network.Child;

public class ChildUseProps : MonoBehaviour, IUpdatePageHandler
{
    [SerializeField]
    private OverlappedGrid m_UsePropsOverlapped;

    [SerializeField]
    private GameObject m_TimesObj;

    [SerializeField]
    private UILabel m_TimesLbl;

    [SerializeField]
    private UISprite m_TitleSprite;

    [SerializeField]
    private UISprite m_HideSprite;

    [SerializeField]
    private GameObject m_ScrollBarObj;

    [SerializeField]
    private ChildHomeCtrl m_HomeCtrl;

    /// <summary>
    /// Replaced on each open by whatever ChildData returns. It may be null, and the refresh methods
    /// skip a null list.
    /// </summary>
    private List<CItemBase> m_ItemList = new List<CItemBase>();

    private int m_CurPage;

    private int m_TotalPage;

    private ChildAttr m_CurChildAttr;

    public void OpenPorpsUIByType(ItemChildProps_Type type, ChildAttr attr)
    {
        m_ItemList = ChildData.GetItemListByType(type);
        m_CurChildAttr = attr;
        if (attr != null)
        {
            // The eat-times label is filled whenever attr is given, but it is visible only for
            // food, through m_TimesObj.
            UIUtils.LabelShow(m_TimesLbl, attr.EatTimes);
        }
        ShowUseUIInfo(type);
        RefreshItemGrid();
        RefreshScrollBar();
    }

    private void ShowUseUIInfo(ItemChildProps_Type type)
    {
        // Any other type leaves the title sprite and both objects as they were.
        switch (type)
        {
            case ItemChildProps_Type.Play:
                UIUtils.SpriteShow(m_TitleSprite, "t_dj_youxi");
                UIUtils.SetActive(m_HideSprite, true);
                UIUtils.SetActive(m_TimesObj, false);
                break;
            case ItemChildProps_Type.Study:
                UIUtils.SpriteShow(m_TitleSprite, "t_dj_xuexi");
                UIUtils.SetActive(m_HideSprite, true);
                UIUtils.SetActive(m_TimesObj, false);
                break;
            case ItemChildProps_Type.Food:
                UIUtils.SpriteShow(m_TitleSprite, "t_dj_shipin");
                UIUtils.SetActive(m_HideSprite, false);
                UIUtils.SetActive(m_TimesObj, true);
                break;
        }
    }

    private void RefreshScrollBar()
    {
        if (m_UsePropsOverlapped != null)
        {
            // Five or fewer entries, or no list, hide the scroll bar. More entries show it
            // again, so a later open with more items can scroll.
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
            m_UsePropsOverlapped.RefreshGrid(m_ItemList,this,this);
        }
    }

    private void RefreshItemGridByPage()
    {
        if (m_UsePropsOverlapped != null && m_ItemList != null)
        {
            // The page is copied before RefreshGrid, so ShowPage restores the page held before the
            // rebuild, even if the grid reports another page during the rebuild.
            int curPage = m_CurPage;
            m_UsePropsOverlapped.RefreshGrid(m_ItemList, this, this);
            m_UsePropsOverlapped.ShowPage(curPage);
        }
    }

    private void RefreshItemGridState()
    {
        if (m_UsePropsOverlapped != null)
        {
            m_UsePropsOverlapped.RefreshState();
        }
    }

    public void ClickItemRes(ChildGrowUpItem childGrowUpItem)
    {
        if (childGrowUpItem == null)
        {
            return;
        }
        if (childGrowUpItem.ItemBase != null && childGrowUpItem.ItemBase.ItemInfo != null)
        {
            uint itemId = childGrowUpItem.ItemBase.ItemInfo.m_nType;
            MutipleUseItem(itemId);
        }
    }

    private void MutipleUseItem(uint itemID)
    {
        if (m_HomeCtrl != null && m_CurChildAttr != null)
        {
            // The cast to ushort keeps only the low 16 bits of the child ID.
            m_HomeCtrl.MutipleUseItem(itemID,(ushort)m_CurChildAttr.ChildID);
        }
    }

    private void UseItem(object itemID)
    {
        if (m_CurChildAttr != null)
        {
            MsgSender.SendMsg<GameMsg_C2S_UseGrowUpProps>(delegate(GameMsg_C2S_UseGrowUpProps msg) {
                if (msg != null)
                {
                    msg.m_ChildId = (ushort)m_CurChildAttr.ChildID;
                    msg.m_ItemId = (uint)itemID;
                }
            }, GameMsgType.MSG_S2C_UseGrowUpPropsRes);
        }
    }

    public void OnUpdatePage(int curPage, int totalPage)
    {
        m_CurPage = curPage;
        m_TotalPage = totalPage;
    }

    /// <summary>
    /// Clears the page state and the child, so the next use starts from the values set by
    /// OpenPorpsUIByType.
    /// </summary>
    void OnCloseUI()
    {
        m_CurPage = 0;
        m_TotalPage = 0;
        m_CurChildAttr = null;
        UIUtils.SetActive(this, false);
    }
}
