/*
 * One row in the child grow-up item grid. SetOverlappedItemCtrl attaches the owning ChildUseProps,
 * and InitItem binds a CItemBase and redraws the row. RefreshItem sets the goods icon and the
 * intro tooltip. A click passes the row to ChildUseProps.ClickItemRes.
 */
using LoveDance.Client.Network.Item;
using UnityEngine;

/// <summary>
/// 宝宝成长使用物品道具界面
/// </summary>
public class ChildGrowUpItem : OverlappedItemBase
{
    [SerializeField]
    private GlobUI_GoodsItem m_Item;
    [SerializeField]
    private ItemTips_ViewCtrl m_TipsViewCtrl;

    private CItemBase m_ItemBase;

    private ChildUseProps m_UseCtrl;

    public CItemBase ItemBase { get { return m_ItemBase; } }

    public override void RefreshItem()
    {
        if (m_ItemBase != null && m_Item != null && m_ItemBase.m_ItemInfo != null)
        {
            // The icon shows type, count cast to uint, and m_nMatune.
            m_Item.InitGlobItem(m_ItemBase.ItemInfo.m_nType, (uint)m_ItemBase.Count, m_ItemBase.m_nMatune);
        }
        RefrshItemTips();
    }

    public override void InitItem(object data)
    {
        // A non-CItemBase argument leaves m_ItemBase null, so the icon is not updated and the
        // tooltip content is null.
        m_ItemBase = data as CItemBase;
        RefreshItem();
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_UseCtrl = ctrl as ChildUseProps;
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
        // The row at index 4 puts its tooltip on the left, and all other indices put it on the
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
        // Clicks are dropped until a ChildUseProps controller is attached.
        if (m_UseCtrl != null)
        {
            m_UseCtrl.ClickItemRes(this);
        }
    }
}
