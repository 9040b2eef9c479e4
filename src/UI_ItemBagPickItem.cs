/*
 * Acts as a recyclable cell in a virtualized item-bag grid. The grid hands it a CItemBase through
 * InitItem(object) and a controller through SetOverlappedItemCtrl. InitItem and RefreshItem both
 * rebuild the icon, name, valid-time text, selection mark, tooltip and star row from that record.
 * Clicks on the cell go back to the controller. The detail and hide buttons drive the tooltip
 * view, and the renewal button opens a confirm box that adds the item to the mall cart.
 */
using UnityEngine;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Common;

/// <summary>
/// 背包道具效果 item 组件，虚拟化使用
/// </summary>
public class UI_ItemBagPickItem : OverlappedItemBase {

    [SerializeField]
    private GlobUI_GoodsItem m_Item;
    [SerializeField]
    private UILabel m_LabelItemName;
    [SerializeField]
    private UILabel m_LabelValidTime;
    [SerializeField]
    private GameObject m_Select;
    [SerializeField]
    private ItemTips_ViewCtrl m_TipsViewCtrl;
    [SerializeField]
    private UISprite[] m_StarSpriteArr;

    private UIItemBagPickGrid_ItemCtrl m_ItemCtrl;

    private CItemBase m_Itembase;

    public CItemBase ItemBase { get { return m_Itembase; } }

    public override void InitItem(object data)
    {
        // With a null or non-CItemBase argument the cell keeps whatever it last showed, since
        // every refresh step skips a null record.
        m_Itembase = data as CItemBase;
        InitItem(m_Itembase);
    }

    public override void RefreshItem()
    {
        RefreshItemState(m_Itembase);
    }

    public override void DestroyItem()
    {
    }

    /// <summary>
    /// The grid argument is not kept. The controller must be set before a record is shown, because
    /// IsOn reads its fitting whenever a selection mark exists.
    /// </summary>
    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_ItemCtrl = ctrl as UIItemBagPickGrid_ItemCtrl;
    }

    /// <summary>
    /// 初始化道具项
    /// </summary>
    /// <param name="itemBase"></param>
    private void InitItem(CItemBase itemBase) 
    {
        if (itemBase != null) 
        {
            m_Item.InitGlobItem(itemBase.ItemInfo.m_nType);
        }
        RefreshItemData(itemBase);

        ShowItemStarLevel();
    }

    private bool IsOn(CItemInfo itemInfo)
    {
        if (itemInfo != null)
        {
            // The selection mark is shown when the controller's fitting reports this item as the
            // equip currently being tried on.
            if (m_ItemCtrl.Fitting.IsCurrentFittingEquip(itemInfo))
            {
                return true;
            }
        }
        return false;
    }

    void Start() 
    {
        GlobalFunc.SetFont(gameObject);
    }

    /// <summary>
    /// 刷新道具项数据
    /// </summary>
    /// <param name="itemBase"></param>
    private void RefreshItemData(CItemBase itemBase) 
    {
        if (itemBase != null) 
        {
            // The text comes from the UIItembase wrapper, so its "--" and count rules apply here.
            UIItembase itembase = new UIItembase(itemBase);
            m_LabelItemName.text = itembase.GetItemName();
            m_LabelValidTime.text = itembase.GetValidTime();
            if (m_Select != null)
            {
                m_Select.SetActive(IsOn(itemBase.ItemInfo));
            }

            // The tooltip refresh reads m_Itembase, not the parameter; both callers pass
            // m_Itembase, so the two agree.
            RefrshItemTips();
        }
    }

    /// <summary>
    /// 刷新道具项状态
    /// </summary>
    /// <param name="itemBase"></param>
    private void RefreshItemState(CItemBase itemBase) 
    {
        // A refresh runs the full init, including the icon, so a changed record is fully redrawn.
        InitItem(itemBase);
    }

    /// <summary>
    /// 显示道具item左下角新增加的星级组件
    /// </summary>
    private void ShowItemStarLevel()
    {
        if (ItemBase == null)
        {
            return;
        }
        if (m_Item != null && ItemBase.m_ItemInfo != null)
        {
            LoveDance.Client.Network.StarLevel.ItemStarLevelInfo starLevelInfo = LoveDance.Client.Logic.StarLevel.StarLevelData.GetStarLevelInfoByID(ItemBase.ItemType);
            // All stars are hidden first, so a recycled cell keeps no stars from its previous item
            // when the new one has none.
            for (int i = 0; i < m_StarSpriteArr.Length; i++)
            {
                UIUtils.SetActive(m_StarSpriteArr[i], false);
            }

            //  无星级数据或者星级为0
            if (starLevelInfo == null || starLevelInfo.m_StarLevel == 0)
            {
                return;
            }

            int starLevel = starLevelInfo.m_StarLevel;
            // The returned name array needs at least as many entries as m_StarSpriteArr, because
            // every sprite is shown and named from it.
            string[] starSpriteNameArr = LoveDance.Client.Data.StaticData.StarLevelMgr.GetShowStarSpriteNameArr(starLevel);

            for (int i = 0; i < m_StarSpriteArr.Length; i++)
            {
                UIUtils.SetActive(m_StarSpriteArr[i], true);
                m_StarSpriteArr[i].spriteName = starSpriteNameArr[i];
                m_StarSpriteArr[i].transform.localScale = new Vector3(20, 20, 0f);
            }
        }
    } 

    #region 交互

    /// <summary>
    /// 点击道具
    /// </summary>
    private void OnClickItem() 
    {
        // Clicks on a cell without a record, or before a controller is set, are ignored.
        if (m_ItemCtrl != null && m_Itembase != null) 
        {
            m_ItemCtrl.OnClickItem(m_Itembase);
        }
    }

    private void OnClickDetail()
    {
        if (m_TipsViewCtrl != null)
        {
            m_TipsViewCtrl.ShowTips();
        }
    }

    private void OnClickHideTips()
    {
        if (m_TipsViewCtrl != null)
        {
            m_TipsViewCtrl.HideTips();
        }
    }

    private void OnClickRenewal()
    {
        if (m_Itembase != null)
        {
            // The confirm box shows the item intro with a renewal caption. Confirming adds the
            // item to the cart, and declining does nothing.
            TipsBoxMgr.ShowYesNoTipsBox(m_Itembase.ItemInfo.m_strIntro, SystemTips.GetTipsContent("All_Renewal"), AddMeToCart, null);
        }
    }

    private void AddMeToCart()
    {
        // The cart opens in single-good mode with only this item's type id.
        CartControl.CallMallCart(CartControl.CartType.OneGood, new System.Collections.Generic.List<uint>() { m_Itembase.ItemInfo.m_nType });
    }

    /// <summary>
    /// 刷新道具tips提示
    /// </summary>
    private void RefrshItemTips()
    {
        string tips = null;
        if (m_Itembase != null && m_Itembase.ItemInfo != null)
        {
            tips = m_Itembase.ItemInfo.m_strIntro;
        }

        if (m_TipsViewCtrl != null)
        {
            // The cell's horizontal position picks the tooltip side. At x = -133 or further left,
            // the tip opens on the right, so x = -200 gives a right tip and x = 0 a left one.
            float x = this.transform.localPosition.x;
            if (x <= -133f)
            {
                m_TipsViewCtrl.SetRightTips(tips);
            }
            else
            {
                m_TipsViewCtrl.SetLeftTips(tips);
            }
            // The tooltip starts hidden after each refresh and appears only through OnClickDetail.
            m_TipsViewCtrl.HideTips();
        }
        else
        {
            Debug.LogError("ItemBag_Item RefrshItemTips,m_TipsViewCtrl can not be null.");
        }
    }

    #endregion
}
