/*
 * Plain item tip: shows the item name, the intro with its scroll reset, and a goods icon built
 * from the item's m_nType.
 */
using UnityEngine;
using LoveDance.Client.Data.Item;

/// <summary>
/// 不能跳转商城的tip窗口
/// </summary>
public class ItemTips_normal : MonoBehaviour 
{
    public CItemInfo      ItemInfo    { get; set; }

    [SerializeField]
    UILabel       m_title;
    [SerializeField]
    UILabel       m_tips;
    [SerializeField]
    GlobUI_GoodsItem       m_item;
    [SerializeField]
    UIDraggablePanel m_dragPanelTips;
    public void RefreshUI()
    {
        if (ItemInfo == null)
        {
            // With no item set, the labels keep whatever they showed before.
            return;
        }
        if (null != m_title)
        {
            m_title.text = ItemInfo.m_strName;
        }
        if(null != m_tips)
        {
            m_tips.text = ItemInfo.m_strIntro;
            if (null != m_dragPanelTips)
            {
                // Resets the scroll so that a long intro starts from the top.
                m_dragPanelTips.ResetPosition();
            }
        }
        if (null != m_item)
        {
            m_item.InitGlobItem(ItemInfo.m_nType);
        }
    }
}
