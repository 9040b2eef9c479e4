/*
 * Renders one reward of a comeback day inside that day's paged grid and handles taps on it.
 * InitItem stores a RewardItemElem, shows its icon, count and a third value through
 * GlobUI_GoodsItem, and resets the cached item info. On a tap, an equippable item tells the parent
 * ComebackItem and swaps to a button area for preview. Any other item tells the parent and passes
 * the tap on to the goods item. The parent ComebackItem comes from SetOverlappedItemCtrl.
 */
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Reward;

public class ComebackRewardItem : OverlappedItemBase,MiShuUI_Control.RewardItemCache
{
    [SerializeField]
    private GlobUI_GoodsItem m_GlobItem;
    [SerializeField]
    private GameObject m_ButtonArea;
    [SerializeField]
    private GameObject m_ItemArea;


    private RewardItemElem m_RewardInfo;
    private CItemInfo[] m_ItemInfoArr;
    private ComebackItem m_MainCtrl;

    /// <summary>
    /// Resolved lazily from the reward's item ID. A failed lookup leaves it null, so the lookup is
    /// tried again on the next access.
    /// </summary>
    private CItemInfo[] ItemInfoArr
    {
        get
        {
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
    /// 交换显示区域
    /// </summary>
    public void SwitchButton(bool state)
    {
        // The button area and the item area are never shown together.
        UIUtils.SetActive(m_ButtonArea, state);
        UIUtils.SetActive(m_ItemArea, !state);
    }
    
    /// <summary>
    ///销毁
    /// </summary>
    public override void DestroyItem()
    {
      
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public override void OnHideItem()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void InitItem(object data)
    {
        m_RewardInfo = data as RewardItemElem;
        // Resetting the cache makes the item info follow the new reward rather than the previous
        // one.
        ItemInfoArr = null;
        RefreshItem();
    }

    public override void RefreshItem()
    {
        // Every refresh returns to the item area, hiding any preview buttons opened by an earlier
        // tap.
        SwitchButton(false);

        //刷新显示
        if (m_RewardInfo != null && m_GlobItem != null)
        {
            //获取生成道具信息
            RewardItemElem rewardItem = m_RewardInfo;

            //刷新图标
            if (rewardItem != null && m_GlobItem != null)
            {
                m_GlobItem.InitGlobItem(rewardItem.m_nItemID, (uint)rewardItem.m_nCount, rewardItem.m_nMatune);
            }
        }
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid) 
    {
        m_MainCtrl = ctrl as ComebackItem;
    }
    /// <summary>
    /// 清除缓存数据
    /// </summary>
    public void ClearData()
    {
        m_RewardInfo = null;
        ItemInfoArr = null;
    }

    /// <summary>
    /// 获取itemInfo
    /// </summary>
    /// <returns></returns>
    private CItemInfo[] GetInfo()
    {
        // Returns a one-element array holding the item's info, or null when there is no reward or
        // ItemDataMgr has no entry for the ID.
        CItemInfo[] itemInfoArr = null;
        if (m_RewardInfo == null)
            return null;

        uint itemID = m_RewardInfo.m_nItemID;
        CItemInfo mainItemInfo = ItemDataMgr.GetByID(itemID);

        if (mainItemInfo == null)
            return null;

        itemInfoArr = new CItemInfo[] { mainItemInfo };
        return itemInfoArr;
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    private void OnClickItem(GameObject go)
    {
        if (ItemInfoArr == null)
        {
            return;
        }
        // Only the first element is used. GetInfo never builds more than one.
        CItemInfo mainItemInfo = ItemInfoArr[0];
        if (mainItemInfo != null)
        {
            //装备将显示试装按钮和预览
            if (mainItemInfo.IsEquip())
            {
                if (m_MainCtrl != null)
                {
                    // The parent is told about this cell before the display changes. Without a
                    // parent, the tap does nothing.
                    m_MainCtrl.SetButtonState(this);
                    SwitchButton(true);
                }
            }
            else
            {
                if (m_MainCtrl != null)
                {
                    m_MainCtrl.SetButtonState(this);
                    // Non-equippable items reuse the goods item's own OnClickEvent handler through
                    // SendMessage.
                    m_GlobItem.SendMessage("OnClickEvent");
                }
            }
        }
    }

    /// <summary>
    /// 点击预览
    /// </summary>
    private void OnClickPreview(GameObject go)
    {
        // Preview is forwarded only when the item info resolved, and it passes the whole
        // one-element array.
        if (m_MainCtrl != null && ItemInfoArr != null)
        {
            m_MainCtrl.OnClickPreview(ItemInfoArr);
        }
    }

}
