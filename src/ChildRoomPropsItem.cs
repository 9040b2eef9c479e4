/*
 * One cell of the child room props grid. It receives a CItemBase from the overlapped grid, draws
 * it as a goods item with its type, count and m_nMatune, and sets the item's intro as its tip
 * text. The grid passes the owning ChildRoomPropsCtrl through SetOverlappedItemCtrl. A click is
 * forwarded to that controller only while a child is brought out; otherwise an OK tips box shows
 * the ChildRoomPropsError text.
 */
using UnityEngine;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic.Tips;

public class ChildRoomPropsItem : OverlappedItemBase
{
    [SerializeField]
    private GlobUI_GoodsItem m_Item;

    [SerializeField]
    private ItemTips_ViewCtrl m_TipsViewCtrl;

    private CItemBase m_ItemBase;
    public CItemBase ItemBase
    {
        get
        {
            return m_ItemBase;
        }
    }

    /// <summary>
    /// Null if the grid's controller is not a ChildRoomPropsCtrl. Item clicks then do nothing.
    /// </summary>
    private ChildRoomPropsCtrl m_RoomUseCtrl;

    public override void RefreshItem()
    {
        if (m_ItemBase != null && m_Item != null && m_ItemBase.m_ItemInfo != null)
        {
            m_Item.InitGlobItem(m_ItemBase.ItemInfo.m_nType, (uint)m_ItemBase.Count, m_ItemBase.m_nMatune);
        }

        RefrshItemTips();
    }

    public override void InitItem(object data)
    {
        // Data that is not a CItemBase leaves this null. RefreshItem then skips drawing but still
        // resets the tip text, to null.
        m_ItemBase = data as CItemBase;
        RefreshItem();
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_RoomUseCtrl = ctrl as ChildRoomPropsCtrl;
    }

    public override void OnHideItem()
    {
        base.OnHideItem();
    }

    public override void DestroyItem()
    {

    }

    private void RefrshItemTips()
    {
        string itemTips = null;
        // left is true for every index except 4, and in that case the tip goes through
        // SetRightTips. Index 4, the fifth cell, uses SetLeftTips.
        bool left = CurIndex != 4 ? true : false;
        if (m_ItemBase != null && m_ItemBase.ItemInfo != null)
        {
            itemTips = m_ItemBase.ItemInfo.m_strIntro;
        }
        if (m_TipsViewCtrl != null)
        {
            if (left)
            {
                m_TipsViewCtrl.SetRightTips(itemTips);
            }
            else
            {
                m_TipsViewCtrl.SetLeftTips(itemTips);
            }
        }
        else
        {
            Debug.LogError("ChildGrowUpItem RefrshItemTips,m_TipsViewCtrl can not be null.");
        }
    }

    /// <summary>
    /// Only shows the tip; its text was already set by RefrshItemTips during InitItem or
    /// RefreshItem.
    /// </summary>
    void OnClickDetail()
    {
        m_TipsViewCtrl.ShowTips();
    }

    void OnClickHideTips()
    {
        m_TipsViewCtrl.HideTips();
    }

    void OnClickItem()
    {
        if (ChildData.CurBringOutChildAttr != null)
        {
            if (m_RoomUseCtrl!=null)
            {
                m_RoomUseCtrl.ClickItemRes(this);
            }
        }
        else
        {
            TipsBoxMgr.ShowOKTipsBox(LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("ChildRoomPropsError"), null);
        }  
    }
}
