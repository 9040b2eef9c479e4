/*
 * Shows one dyeing material with its icon and an owned-versus-needed count, and opens the item tip
 * window for it on click; the icon is released when the item is disabled or hidden.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;

using UnityEngine;

public class DyeingMatItem : CacheItemBase
{
    [SerializeField]
    private UILabel m_Num;
    [SerializeField]
    private UIIcon m_Icon;
    [SerializeField]
    private string m_NotEnoughFormat;
    [SerializeField]
    private string m_EnoughFormat;

    private uint m_ItemId;

    void OnDisable()
    {
        Release();
    }

    public void SetItem(uint itemId, uint num, uint total)
    {
        m_ItemId = itemId;
        // Both formats get total as {0} and num as {1}; e.g. needing 3 with 5 owned uses the
        // enough format, and with 2 owned the not-enough one.
        string showText = total >= num ? string.Format(m_EnoughFormat, total, num) : string.Format(m_NotEnoughFormat, total, num);
        UIUtils.LabelShow(m_Num, showText);

        if (m_Icon != null)
        {
            m_Icon.IsShow = true;
            CItemInfo itemInfo = ItemDataMgr.GetByID(itemId);
            // An unknown id leaves the icon shown without loading one.
            if (itemInfo != null)
            {
                m_Icon.LoadIcon(itemInfo.m_strIcon);
            }
        }
    }

    public override void OnHideItem()
    {
        Release();
    }

    void Release()
    {
        if (m_Icon != null)
        {
            m_Icon.RelaseIcon();
        }
    }

    void OnClickItem()
    {
        ItemTipsWndData itemTipData = new ItemTipsWndData();
        itemTipData.m_itemID = m_ItemId;
        UIMgr.ShowUISync(UIFlag.ui_itemtip, UIFlag.ui_dyeing, itemTipData);
    }
}
