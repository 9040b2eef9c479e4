/*
 * Draws one cell of the exploration reward grid. InitItem gets either an item or a numerical entry
 * such as child experience, and RefreshItem draws whichever it got into the goods widget.
 * RefreshItem then sets the cell's tip text from the item's intro, choosing the side by grid
 * index, and clicks show or hide the tip.
 */
using System;

using UnityEngine;

using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Common;

/// <summary>
/// 宝贝探险页面的子道具Item
/// </summary>
public class ChildExplore_RewardItem 
    : OverlappedItemBase
{
    // 探险界面的道具Ui
    [SerializeField]
    private GlobUI_GoodsItem m_Item;

    // 探险界面显示的Tips
    [SerializeField]
    private ItemTips_ViewCtrl m_TipsViewCtrl;

    // 探险奖励的道具或者物品
    private CItemBase m_ItemBase;

    /// <summary>
    /// Set when the grid passes a numerical entry, such as the experience entry built by
    /// ChildExplore_DetailInfo; it is null for item cells.
    /// </summary>
    private INumericalInfo m_NumberInfo;

    /// <summary>
    /// Holds the ChildExplore_DetailInfo the grid was refreshed with, or null when the control
    /// object has another type.
    /// </summary>
    private ChildExplore_DetailInfo m_DetailCtrl;

    // 道具物品基本信息
    public CItemBase ItemBase
    {
        get{ return m_ItemBase;}
    }

    public override void RefreshItem()
    {
        if (null != m_ItemBase && null != m_Item
            && null != m_ItemBase.m_ItemInfo)
        {
            m_Item.InitGlobItem(m_ItemBase.ItemInfo.m_nType, (uint)m_ItemBase.Count, m_ItemBase.m_nMatune);
        }

        if (null != m_NumberInfo)
        {
            m_Item.InitGlobItem(m_NumberInfo.CoinType, m_NumberInfo.Value);
        }

        RefrshItemTips();
    }

    public override void InitItem(object data)
    {
        // Each as-cast gives null for the other type, so a cell holds an item or a numerical
        // entry. Data of neither type leaves the widget untouched.
        m_ItemBase = data as CItemBase;

        m_NumberInfo = data as INumericalInfo;

        RefreshItem();
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_DetailCtrl = ctrl as ChildExplore_DetailInfo;
    }

    public override void OnHideItem()
    {
        base.OnHideItem();
    }

    public override void DestroyItem()
    {
    }

    // 刷新Tips显示
    void RefrshItemTips()
    {
        string strTips = null;
        // Index 4 sets the left tip, and every other index sets the right tip.
        bool isLeft = (4 != CurIndex);
        if (null != m_ItemBase && null != m_ItemBase.ItemInfo)
        {
            // Numerical entries have no item, so their tip text stays null.
            strTips = m_ItemBase.ItemInfo.m_strIntro;
        }

        if (null != m_TipsViewCtrl)
        {
            if (isLeft)
            {
                m_TipsViewCtrl.SetRightTips(strTips);
            }
            else
            {
                m_TipsViewCtrl.SetLeftTips(strTips);
            }
        }
        else
        {
            Debug.LogError("ChildGrowUpItem RefrshItemTips,m_TipsViewCtrl can not be null.");
        }
    }

    void OnClickDetail()
    {
        if (null != m_ItemBase)
        { 
            m_TipsViewCtrl.ShowTips();
        }
    }

    void OnClickHideTips()
    {
       m_TipsViewCtrl.HideTips();
    }
}
