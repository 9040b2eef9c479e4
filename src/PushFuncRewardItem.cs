/*
 * One reward cell in a pushed function's overlapped grid: InitItem takes a RewardItemOrMoney and
 * fills the goods widget with an item, bound coins or money, in that priority. Clicks look up the
 * item's static data on demand; equipment switches the cell to its button area, other items
 * forward the click to the widget, and both report first to the owning PushFuncItem, which also
 * receives preview requests.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Network;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Data.Item;

public class PushFuncRewardItem : OverlappedItemBase, MiShuUI_Control.RewardItemCache
{
    [SerializeField]
    private GlobUI_GoodsItem m_GlobItem;
    [SerializeField]
    private GameObject m_ButtonArea;
    [SerializeField]
    private GameObject m_ItemArea;

    RewardItemOrMoney m_RewardInfo;
    CItemInfo[] m_ItemInfoArr;
    /// <summary>
    /// Owning entry from SetOverlappedItemCtrl; null if the control is not a PushFuncItem, and then
    /// click and preview do nothing.
    /// </summary>
    PushFuncItem m_MainCtrl;
    /// <summary>
    /// 战备道具信息组
    /// </summary>
    CItemInfo[] ItemInfoArr
    {
        get
        {
            // Built from m_RewardInfo on the first read and cached; a null result is looked up
            // again on each read, and setting null forces a rebuild.
            if (m_ItemInfoArr == null)
            {
                m_ItemInfoArr = GetInfo();
            }
            return m_ItemInfoArr;
        }
        set
        {
            m_ItemInfoArr = value;
        }
    }
    /// <summary>
    /// True shows the button area and hides the item area; false does the reverse.
    /// </summary>
    public void SwitchButton(bool state)
    {
        UIUtils.SetActive(m_ButtonArea, state);
        UIUtils.SetActive(m_ItemArea, !state);
    }
    public override void DestroyItem()
    {
    }
    public override void OnHideItem()
    {
    }
    public override void InitItem(object data)
    {
        m_RewardInfo = data as RewardItemOrMoney;
        // Drops the cached lookup so it is rebuilt for the new reward.
        ItemInfoArr = null;
        RefreshItem();
    }
    public override void RefreshItem()
    {
        // Each refresh starts with the item area showing, undoing a button switch from an earlier
        // click.
        SwitchButton(false);
        if (m_RewardInfo != null && m_GlobItem != null)
        {
            // An item reward wins over bound coins, and bound coins over money; a reward with none
            // of them leaves the widget as it was.
            RewardItemElem itemData = m_RewardInfo.m_RewardItem;
            if (itemData != null)
            {
                if (m_GlobItem != null)
                {
                    m_GlobItem.InitGlobItem(itemData.m_nItemID, (uint)itemData.m_nCount, itemData.m_nMatune);
                }
            }
            else if (m_RewardInfo.m_nBindMCoin > 0)
            {
                if (m_GlobItem != null)
                {
                    m_GlobItem.InitMbindcoin(m_RewardInfo.m_nBindMCoin);
                }
            }
            else if (m_RewardInfo.m_nMoney > 0)
            {
                if (m_GlobItem != null)
                {
                    m_GlobItem.InitMoney(m_RewardInfo.m_nMoney);
                }
            }
        }
    }
    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_MainCtrl = ctrl as PushFuncItem;
    }
    public void ClearData()
    {
        m_RewardInfo = null;
        ItemInfoArr = null;
    }
    /// <summary>
    /// Returns a one-element array with the item's static data, or null for no reward, a money-only
    /// reward or an ID not found in ItemDataMgr.
    /// </summary>
    CItemInfo[] GetInfo()
    {
        CItemInfo[] infoArr = null;
        if (m_RewardInfo == null)
        {
            return infoArr;
        }
        if (m_RewardInfo.m_RewardItem != null)
        {
            uint itemID = m_RewardInfo.m_RewardItem.m_nItemID;
            LoveDance.Client.Data.Item.CItemInfo itemInfo = LoveDance.Client.Data.StaticData.ItemDataMgr.GetByID(itemID);
            if (itemInfo == null)
            {
                return infoArr;
            }
            infoArr = new CItemInfo[] { itemInfo };
        }
        return infoArr;
    }
    void OnClickItem(GameObject go)
    {
        // Only the first entry is used; the array is null or one element long.
        CItemInfo item = ItemInfoArr != null ? ItemInfoArr[0] : null;
        if (item != null)
        {
            // Equipment shows the button area; other items pass the click on as OnClickEvent to
            // the goods widget. In both cases the owner is told first through SetButtonState.
            if (item.IsEquip())
            {
                if (m_MainCtrl != null)
                {
                    m_MainCtrl.SetButtonState(this);
                    SwitchButton(true);
                }
            }
            else
            {
                if (m_MainCtrl != null)
                {
                    m_MainCtrl.SetButtonState(this);
                    m_GlobItem.SendMessage("OnClickEvent");
                }
            }
        }
    }
    void OnClickPreview(GameObject go)
    {
        // Does nothing for money rewards, since they have no item info.
        if (m_MainCtrl != null && ItemInfoArr != null)
        {
            m_MainCtrl.OnClickPreview(ItemInfoArr);
        }
    }
}
