/*
 * One row in the speed-up item grid. The grid calls SetOverlappedItemCtrl to attach the owning
 * ChildExplore_SpeedCtrl and InitItem to bind a CItemBase. RefreshItem then draws the icon, count
 * and level and sets the intro tooltip. A click hands the row back to the controller's
 * ClickItemRes, which reads ItemBase.
 */
using LoveDance.Client.Network.Item;
using UnityEngine;

/// <summary>
/// 加速道具行
/// </summary>
public class ChildExplore_SpeedItem : OverlappedItemBase
{
    [SerializeField]
    private GlobUI_GoodsItem m_Item;
    [SerializeField]
    private ItemTips_ViewCtrl m_TipsViewCtrl;

    private CItemBase m_ItemBase;

    private ChildExplore_SpeedCtrl m_SpeedCtrl;

    public CItemBase ItemBase { get { return m_ItemBase; } }

    public override void RefreshItem()
    {
        if (m_ItemBase != null && m_Item != null && m_ItemBase.m_ItemInfo != null)
        {
            // Count is cast to uint for the goods icon.
            m_Item.InitGlobItem(m_ItemBase.ItemInfo.m_nType, (uint)m_ItemBase.Count, m_ItemBase.m_nMatune);
        }
        RefrshItemTips();
    }

    public override void InitItem(object data)
    {
        // Data that is not a CItemBase becomes null. RefreshItem then skips the icon, and the
        // tooltip gets null content.
        m_ItemBase = data as CItemBase;
        RefreshItem();
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_SpeedCtrl = ctrl as ChildExplore_SpeedCtrl;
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
        string content = null;
        // The row at index 4 shows its tooltip on the left, and every other index shows it on the
        // right.
        bool isRight = (CurIndex != 4);
        if (m_ItemBase != null && m_ItemBase.ItemInfo != null)
        {
            content = m_ItemBase.ItemInfo.m_strIntro;
        }
        if (m_TipsViewCtrl != null)
        {
            if (isRight)
            {
                m_TipsViewCtrl.SetRightTips(content);
            }
            else
            {
                m_TipsViewCtrl.SetLeftTips(content);
            }
        }
        else
        {
            Debug.LogError("ChildGrowUpItem RefrshItemTips,m_TipsViewCtrl can not be null.");
        }
    }

    private void OnClickDetail()
    {
        m_TipsViewCtrl.ShowTips();
    }

    private void OnClickHideTips()
    {
        m_TipsViewCtrl.HideTips();
    }

    private void OnClickItem()
    {
        // Without an attached controller the click is ignored.
        if (m_SpeedCtrl != null)
        {
            m_SpeedCtrl.ClickItemRes(this);
        }
    }
}
