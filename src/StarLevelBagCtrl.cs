/*
 * Shows the player's upgradable clothing in a paged grid, with category filters, name search and a
 * choice of sort orders. InitBagUI builds one list per filter category from the player's clothing
 * bag, picks the list for the current filter, sorts it and hands it to the grid. Menu, sort and
 * search callbacks then change m_CurFilter, m_CurSortType or m_CurItemList and redraw the grid.
 * The grid reports page changes back through OnUpdatePage, and item clicks go to the main
 * star-level panel. The category lists are built once and reused until ClearData drops them.
 */
using UnityEngine;
using System;
using LoveDance.Client.Network.Item;
using System.Collections.Generic;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Common;
using LoveDance.Client.Network.StarLevel;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Data.StarLevel;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.StarLevel;

/// <summary>
/// Acts as both the search handler for SearchUI and the page handler for the grid, passing itself
/// to RefreshGrid in both roles.
/// </summary>
public class StarLevelBagCtrl : MonoBehaviour,IUISearchHandler,IUpdatePageHandler {
    [SerializeField]
    private CreatePrefab m_PrefabSearchUI;
    [SerializeField]
    private OverlappedGrid m_BagItemOverlapped;
    [SerializeField]
    private UILabel m_PageLabel;
    [SerializeField]
    private StarLevelCtrl m_MainUICtrl;

    //排序
    [SerializeField]
    private PlayMakerFSM m_FSMBtnChangeSort;
    [SerializeField]
    private BoxCollider m_BoxColliderSort;
    [SerializeField]
    private UISprite m_arrowSortPrice;
    [SerializeField]
    private UILabel m_txtSortName;

    [SerializeField]
    private GameObject m_MenuUI;

    [SerializeField]
    private UILabel m_lblGoodsType;

    [SerializeField]
    private SubMenuUIControl m_SubMenu;

    [SerializeField]
    private PlayMakerFSM m_FSMSubMenu;

    #region SearchUI 物理搜索UI
    /// <summary>
    /// Created on the first click of the search button and reused after that.
    /// </summary>
    private SearchUI m_SearchUI;
    #endregion

    /// <summary>
    /// Zero-based page index reported by the grid; it is shown plus one.
    /// </summary>
    private int m_CurPage = 0;
    private int m_TotalPage = 0;

    private StarLevelBagFilter m_CurFilter = StarLevelBagFilter.Type_All;

    /// <summary>
    /// Maps each filter category to its items. An item appears in the Type_All list and in every
    /// category GoodsCategory gives it, so one item can sit in several lists. It stays null until
    /// InitAllFilterDic runs.
    /// </summary>
    private Dictionary<StarLevelBagFilter, List<CItemBase>> m_FilterItemDic = null;

    private PlayerBase m_PlayerBase = null;

    private SortType m_CurSortType = SortType.SortType_Begin;

    /// <summary>
    /// The list the grid shows. It is either one of the dictionary's lists, so sorting it reorders
    /// that category in place, or a separate list made by a name search. It is null when the
    /// current filter has no entry.
    /// </summary>
    private List<CItemBase> m_CurItemList = new List<CItemBase>();

    /// <summary>
    /// Tracks whether the sort options group is open; OnClick_ChangeSort toggles it.
    /// </summary>
    private bool m_isSortGroupShow = false;
    /// <summary>
    /// Set when a category change has re-filtered the list but the grid has not been redrawn yet;
    /// _HideSubMenu redraws and clears it.
    /// </summary>
    private bool m_isNeedRefresh = false;

    public ESerchUIUseAddress SerchUIUseAddress 
    {
        get { return ESerchUIUseAddress.StarLevelBag; }
    }

    /// <summary>
    /// 按照物品名搜索
    /// </summary>
    public void OnSearchName(string itemName)
    {
        // An empty name skips the search and goes straight to the "not found" tip, leaving the
        // list as it was.
        bool isFindWeapon = false;
        if (!string.IsNullOrEmpty(itemName))
        {
            isFindWeapon = GetSearchNameList(itemName);
            // Redraws even on a miss; the list is then unchanged, so the grid shows the same items
            // again.
            RefreshItemGrid();
        }
 
        if (!isFindWeapon)
        {
            string strTips = SystemTips.GetTipsContent("Goods_SearchGoods_Null");
            TipsBoxMgr.ShowOKTipsBox(strTips, null);
        }
    }

    /// <summary>
    /// 按照属性搜索
    /// </summary>
    /// <param name="filter">属性</param>
    /// <param name="nAttr">属性值</param>
    public void OnSearchAttribute(EItemSearchFilter filter, byte nAttr)
    {
    }

    public List<EItemSearchFilter> GetFilterList()
    {
        return new List<EItemSearchFilter>();
    }

    //刷新背包列表
    public void InitBagUI()
    {
        //初始化所有数据
        InitAllFilterDic();
        //分类刷新
        GetSortFilterItems();
        //刷新列表
        RefreshItemGrid();
     
        UIUtils.LabelShow(m_lblGoodsType, GetNameByType(StarLevelBagFilter.Type_All));
        _RefreshBtn_SortPrice();
        if (m_SubMenu!=null)
        {
            // Gives the sub menu GetBtnStats, so each filter button can be enabled only when its
            // category has items.
            m_SubMenu.InitData(GetBtnStats);
        }
    }


    private void RefreshItemGrid()
    {
        // Skips the redraw when the current filter has no list, so the grid keeps what it showed
        // before.
        if (m_BagItemOverlapped != null && m_CurItemList!=null)
        {
            m_BagItemOverlapped.RefreshGrid(m_CurItemList, this, this);
        }
    }

    /// <summary>
    /// 分拣物品
    /// </summary>
    private void GetSortFilterItems()
    {
        if (m_FilterItemDic!=null && m_FilterItemDic.ContainsKey(m_CurFilter))
        {
            // Takes the dictionary's own list rather than a copy, so the sort below reorders the
            // stored category list.
            m_CurItemList = m_FilterItemDic[m_CurFilter];

        }
        else
        {
            m_CurItemList = null;
        }

        SortByType();
    }


    /// <summary>
    /// 排序
    /// </summary>
    private void SortByType()
    {
        // Each case sorts by a chain of keys. Later keys only break ties left by earlier ones, and
        // item ID comes last so equal items still keep a fixed order. The bool array holds one
        // flag per key.
        if (m_CurItemList != null)
        {
            switch (m_CurSortType)
            {
                case SortType.SortType_Fashion_Down:
                    // Sorts by fashion value, then item ID. This case differs from Fashion_UP only
                    // in the flag on the fashion key.
                    m_CurItemList.Sort(new SortComparer<CItemBase>(
                        new GetComparable<CItemBase>[] {
                            new GetComparable<CItemBase>(GetFashion), 
                            new GetComparable<CItemBase>(GetItemID) },
                        new bool[] { true, false })
                    );
                    break;
                case SortType.SortType_Fashion_UP:
                    m_CurItemList.Sort(new SortComparer<CItemBase>(
                        new GetComparable<CItemBase>[] {
                            new GetComparable<CItemBase>(GetFashion),
                            new GetComparable<CItemBase>(GetItemID) },
                        new bool[]{ false, false })
                        );
                    break;
                case SortType.SortType_Begin:
                    // Default order: items at their maximum star level, then active star level,
                    // then maximum star level, then body part, then item ID. Only the first and
                    // last keys use the false flag.
                    m_CurItemList.Sort(new SortComparer<CItemBase>(
                        new GetComparable<CItemBase>[] {
                            new GetComparable<CItemBase>(GetIsMaxLevel),
                            new GetComparable<CItemBase>(GetActiveStarSortType),
                            new GetComparable<CItemBase>(GetStarSortType),
                            new GetComparable<CItemBase>(GetAnType),
                            new GetComparable<CItemBase>(GetItemID) },
                        new bool[] { false, true, true, true, false })
                    );
                    break;
                default:
                    Debug.LogError("MallGoodsGrid RefreshGoods_BySortState, Error SortState: " + SortStateFitler.SortState);
                    break;
            }
        }
    }

    /// <summary>
    /// 创建并初始化所有需要的List
    /// </summary>
    private void InitAllFilterDic()
    {
        // Builds the lists only once. Later calls keep the cached lists, even if the bag has
        // changed, until ClearData sets the dictionary back to null.
        if(m_FilterItemDic!=null)return;
        m_FilterItemDic = new Dictionary<StarLevelBagFilter, List<CItemBase>>();

        List<CItemBase> itemList = null;

        // Creates an empty list for every filter from Type_All up to Count. Every category then
        // has an entry, so GetBtnStats and GetSortFilterItems find a list even when it is empty.
        for (StarLevelBagFilter filter = StarLevelBagFilter.Type_All; filter < StarLevelBagFilter.Count; filter++)
        {
            List<CItemBase> list = new List<CItemBase>();
            m_FilterItemDic.Add(filter, list);
        }

        m_PlayerBase = CommonLogicData.MainPlayer;
        if (m_PlayerBase != null)
        {
            if (m_PlayerBase.RoleItem != null)
            {
                // Only the clothing capsule column of the bag is read.
                itemList = m_PlayerBase.RoleItem.GetItemList(Item_Column.ItemBagColumn_ClothCapsule);
            }
        }

        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                CItemBase item = itemList[i];

                if (item == null)
                {
                    continue;
                }

                if (item.ItemInfo == null)
                {
                    continue;
                }

                if (!IsStarLevelCloth(item))
                {
                    continue;
                }

                // Uses the ANTYPE_2 slot of the item's type array as its clothing part, and that
                // part decides which category lists the item joins.
                byte anType = item.ItemInfo.m_anType[(int)eIndex.ANTYPE_2];
                StarLevelBagFilter[] cateGenic = GoodsCategory((ItemCloth_Type)anType);
                StarLevelBagFilter genCategory = StarLevelBagFilter.Type_All;
                for (int k = 0; k < cateGenic.Length; k++)
                {
                    genCategory = cateGenic[k];
                    // The categories were all pre-created, so the else branch runs only for a
                    // value outside the range from Type_All to Count.
                    if (m_FilterItemDic.ContainsKey(genCategory))
                    {
                        m_FilterItemDic[genCategory].Add(item);
                    }
                    else
                    {
                        List<CItemBase> genList = new List<CItemBase>();
                        genList.Add(item);
                        m_FilterItemDic.Add(genCategory, genList);
                    }
                }
            }
        }
    }

    
    /// <summary>
    /// 得到服装类别所属UI分类
    /// </summary>
    private StarLevelBagFilter[] GoodsCategory(ItemCloth_Type category)
    {
        // Every listed part maps to Type_All plus one or two more categories. For example, Suit
        // adds the item to Cloths and Body, and Feet adds it to Feet and Cloths. An unlisted part
        // logs an error and returns this one-element array.
        StarLevelBagFilter[] Types = new StarLevelBagFilter[1];
        switch (category)
        {
            case ItemCloth_Type.ItemCloth_Type_Hair:
                Types = new StarLevelBagFilter[]{StarLevelBagFilter.Type_All,StarLevelBagFilter.Type_Hair};
                break;
            case ItemCloth_Type.ItemCloth_Type_Body:
                Types = new StarLevelBagFilter[]{StarLevelBagFilter .Type_All,StarLevelBagFilter.Type_Cloths,StarLevelBagFilter.Type_Body};
                break;
            case ItemCloth_Type.ItemCloth_Type_Leg:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Type_Cloths,StarLevelBagFilter.Type_Leg };
                break;
            case ItemCloth_Type.ItemCloth_Type_Cap:
                // IsStarLevelCloth rejects Cap, Facial_Content, Shoulders and LegWear before this
                // point, so in practice the Other list holds only Wrist, Hip and Face items.
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Other };
                break;
            case ItemCloth_Type.ItemCloth_Type_Facial_Content:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Other };
                break;
            case ItemCloth_Type.ItemCloth_Type_Shoulders:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Other };
                break;
            case ItemCloth_Type.ItemCloth_Type_Wing:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Type_HandWing };
                break;
            case ItemCloth_Type.ItemCloth_Type_LeftHand:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Type_HandWing };
                break;
            case ItemCloth_Type.ItemCloth_Type_RightHand:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Type_HandWing };
                break;
            case ItemCloth_Type.ItemCloth_Type_Wrist:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Other };
                break;
            case ItemCloth_Type.ItemCloth_Type_Hip:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Other };
                break;
            case ItemCloth_Type.ItemCloth_Type_Feet:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Type_Feet, StarLevelBagFilter.Type_Cloths };
                break;
            case ItemCloth_Type.ItemCloth_Type_Suit:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Type_Cloths, StarLevelBagFilter.Type_Body };  
                break;
            case ItemCloth_Type.ItemCloth_Type_TattooArm:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Type_Tattoo };
                break;
            case ItemCloth_Type.ItemCloth_Type_TattooBody:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Type_Tattoo };
                break;
            case ItemCloth_Type.ItemCloth_Type_TattooLeg:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Type_Tattoo };
                break;
            case ItemCloth_Type.ItemCloth_Type_LegWear:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Other };
                break;
            case ItemCloth_Type.ItemCloth_Type_Face:
                Types = new StarLevelBagFilter[] { StarLevelBagFilter.Type_All, StarLevelBagFilter.Other };
                break;
            default:
                Debug.LogError("Invalid category type.");
                break;
        }
        return Types;
    }
    /// <summary>
    /// 是否是升星服装
    /// </summary>
    private bool IsStarLevelCloth(CItemBase itemBase)
    {
        // An item passes only if every check holds: it has item info, it is a cloth, its m_nMatune
        // is negative, its part is not one of the four excluded ones, and its effect level is at
        // least Crystal. Any failed check returns false at once.
        bool isCloth = false;
        if (itemBase == null) { return isCloth; }
        if (itemBase.ItemInfo == null) { return isCloth; }
        if (!itemBase.IsCloth()) { return isCloth; }
        if (itemBase.m_nMatune >= 0) { return isCloth; }
        //这些部位不显示
        if (itemBase.ItemInfo.m_anType[(int)eIndex.ANTYPE_2] == (byte)ItemCloth_Type.ItemCloth_Type_Cap ||
            itemBase.ItemInfo.m_anType[(int)eIndex.ANTYPE_2] == (byte)ItemCloth_Type.ItemCloth_Type_Facial_Content  
            || itemBase.ItemInfo.m_anType[(int)eIndex.ANTYPE_2] == (byte)ItemCloth_Type.ItemCloth_Type_Shoulders
            || itemBase.ItemInfo.m_anType[(int)eIndex.ANTYPE_2] == (byte)ItemCloth_Type.ItemCloth_Type_LegWear)
        { return isCloth; }
        //品阶大于等于2的时候显示
        if (itemBase.ItemInfo.m_EffectLevel >= (byte)ItemGradeType.Crystal)
        { isCloth = true; }

        return isCloth;
    }


    /// <summary>
    /// 根据Name搜索
    /// </summary>
    /// <param name="mSearchName">名字</param>
    /// <returns>是否存在该名字物品</returns>
    private bool GetSearchNameList(string mSearchName)
    {
        // Searches the Type_All list, so a search covers every category whatever filter is
        // selected.
        if (m_FilterItemDic != null && m_FilterItemDic.ContainsKey(StarLevelBagFilter.Type_All))
        {
            List<CItemBase> allList = m_FilterItemDic[StarLevelBagFilter.Type_All];
            List<CItemBase> searchList = null;

            for (int i = 0; i < allList.Count; i++)
            {
                // Uses string.Contains, an ordinal, case-sensitive substring match. For example, a
                // search for "Hat" matches an item named "Red Hat" but not one named "red hat".
                if (allList[i] != null && allList[i].ItemInfo != null && allList[i].ItemInfo.m_strName.Contains(mSearchName))
                {
                    if (searchList == null)
                    {
                        searchList = new List<CItemBase>();
                    }
                    searchList.Add(allList[i]);
                }
            }

            // The current list is replaced only when at least one item matched. On a miss the
            // method returns false and the displayed list stays as it was.
            if (searchList != null)
            {
                m_CurItemList = searchList;
                return true;
            }
        }

        return false;
    }

    #region 服装滤镜排序

    /// <summary>
    /// 最大升星等级返回1 不是　返回0
    /// </summary>
    private IComparable GetIsMaxLevel(CItemBase itemBase)
    {
        // Returns the int 1 when the item's current star level from StarLevelData equals the
        // maximum allowed for its effect level, and 0 otherwise. This key puts finished items
        // apart from the rest.
        if (itemBase != null && itemBase.m_ItemInfo != null)
        {
            ItemStarLevelInfo itemStarInfo = StarLevelData.GetStarLevelInfoByID(itemBase.m_ItemInfo.m_nType);
            // Looks up the upgrade cost data by effect level and current star level, using star
            // level 0 when the item has no star info. An item without star info still returns 0
            // from the check below.
            StarLevelUpBasicConsume basucStarData =
                StaticData.StarLevelMgr.GetBasucConsumeByLevel((byte)itemBase.m_ItemInfo.m_EffectLevel,
                itemStarInfo != null ? itemStarInfo.m_StarLevel : (byte)0);
            if (itemStarInfo != null && basucStarData != null)
            {
                if (itemStarInfo.m_StarLevel == basucStarData.MaxStarLevel)
                {
                    return 1;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// 按激活星级排序
    /// </summary>
    private IComparable GetActiveStarSortType(CItemBase itemBase) 
    {
        // Returns the item's current star level, or 0 when the item or its star info is missing.
        if (itemBase != null && itemBase.m_ItemInfo != null)
        {
            ItemStarLevelInfo itemStarInfo = StarLevelData.GetStarLevelInfoByID(itemBase.m_ItemInfo.m_nType);
            if (itemStarInfo != null)
            {
                return itemStarInfo.m_StarLevel;
            }
        }
        return (byte)0;
    }

    /// <summary>
    /// 按星级排序
    /// </summary>
    private IComparable GetStarSortType(CItemBase itemBase)
    {
        // Returns the maximum star level the cost data allows for this item's effect level and
        // current star level, or 0 when no data is found.
        if (itemBase != null && itemBase.m_ItemInfo != null)
        {
            ItemStarLevelInfo itemStarInfo =StarLevelData.GetStarLevelInfoByID(itemBase.m_ItemInfo.m_nType);
            StarLevelUpBasicConsume basucStarData =
                StaticData.StarLevelMgr.GetBasucConsumeByLevel((byte)itemBase.m_ItemInfo.m_EffectLevel,
                itemStarInfo!=null?itemStarInfo.m_StarLevel:(byte)0);
            if (basucStarData != null)
            {
                return basucStarData.MaxStarLevel;
            }
        }
        return (byte)0;
    }

    /// <summary>
    /// 按物品部位排序
    /// </summary>
    private IComparable GetAnType(CItemBase itemBase)
    {
        // Returns the same ANTYPE_2 part byte that decided the item's category, so items of the
        // same part sort together.
        if (itemBase != null && itemBase.m_ItemInfo != null)
        {
            return itemBase.m_ItemInfo.m_anType[(int)eIndex.ANTYPE_2];
        }
        return (byte)0;
    }

    /// <summary>
    /// 根据物品ID排序
    /// </summary>
    private IComparable GetItemID(CItemBase itemBase)
    {
        // Item ID is the last key in every sort order and breaks any ties left by the keys before
        // it.
        if (itemBase != null && itemBase.m_ItemInfo != null)
        {
            return itemBase.m_ItemInfo.m_nType;
        }
        return (uint)0;
    }

    /// <summary>
    /// 根据时装时间排序
    /// </summary>
    private static IComparable GetFashion(CItemBase itemBase)
    {
        // This is the first key of both fashion sort orders.
        if (itemBase != null && itemBase.m_ItemInfo != null)
        {
            return itemBase.m_ItemInfo.m_Fashion;
        }
        return (uint)0;
    }
    #endregion

    /// <summary>
    /// 改变按钮状态
    /// </summary>
    private bool GetBtnStats(byte type)
    {
        // Called by the sub menu with a filter value as a byte, cast back to StarLevelBagFilter.
        // The button is enabled only when that category's list has at least one item. An error is
        // logged when the dictionary is null or has no entry for the type.
        bool isEnable = false;

        if (m_FilterItemDic != null
            && m_FilterItemDic.ContainsKey((StarLevelBagFilter)type))
        {
            List<CItemBase> ItemList = m_FilterItemDic[(StarLevelBagFilter)type];
            if (ItemList != null && ItemList.Count > 0)
            {
                isEnable = true;
            }
        }
        else
        {
            Debug.LogError("StarLevelBagCtrl.m_FilterItemDic is null");
        }
        return  isEnable;
    }

    #region 搜索UI

    /// <summary>
    /// 点击搜索按钮弹出搜索UI
    /// </summary>
    private void OnClickSearch()
    {
        // Creates the search UI once. Later clicks reactivate the same object and set this panel
        // as its handler again.
        if (m_SearchUI == null)
        {
            m_SearchUI = m_PrefabSearchUI.CreateItemPrefab<SearchUI>();
        }
        
        if (m_SearchUI != null)
        {
            m_SearchUI.transform.gameObject.SetActive(true);
            m_SearchUI.SetHandler(this);
        }
    }

    #endregion

    #region 排序UI All方式切换
    private void OnClick_ChangeSort()
    {
        // Toggles the sort options group. The box collider is enabled only while the group is
        // open, and the FSM gets the matching show or hide event.
        m_isSortGroupShow = !m_isSortGroupShow;
        if (m_isSortGroupShow)
        {
            m_FSMBtnChangeSort.SendEvent("OnClick_Show");
            m_BoxColliderSort.enabled = true;
        }
        else
        {
            m_FSMBtnChangeSort.SendEvent("OnClick_Hide");
            m_BoxColliderSort.enabled = false;
        }
    }

    private void NeedRefreshSort(SortType type)
    {
        if (m_CurSortType != type)
        {
            m_CurSortType = type;
        }
        // The default order goes back through GetSortFilterItems, which restores the current
        // category list and drops any search result. The fashion orders only re-sort whatever list
        // is shown, including a search result.
        if (type== SortType.SortType_Begin)
        {
            GetSortFilterItems();//默认排序需要再过滤
        }
        SortByType();
        RefreshItemGrid();//刷新列表
        _RefreshBtn_SortPrice();//刷新Button
        // Whichever option was picked, the sort group closes and its collider is disabled.
        m_isSortGroupShow = false;
        m_BoxColliderSort.enabled = false;

        if (m_FSMBtnChangeSort != null)
        {
            m_FSMBtnChangeSort.SendEvent("OnClick_Hide");//隐藏
        }
    }

    private void _RefreshBtn_SortPrice()
    {
        // The arrow is hidden for the default order. For the fashion orders it is shown and turned
        // to -180 degrees for descending or 0 for ascending. The name label gets a localized text
        // and a fixed position.
        bool ishideArrow = false;
        Vector3 CurArrowRot = Vector3.zero;
        Vector3 CurNamePos = new Vector3(3, 0, -3);
        string SortName = null;
        switch (m_CurSortType)
        {
            case SortType.SortType_Fashion_Down:
                CurArrowRot = new Vector3(0, 0, -180);
                SortName = "SortTypeFashion";
                break;
            case SortType.SortType_Fashion_UP:
                CurArrowRot = new Vector3(0, 0, 0);
                SortName = "SortTypeFashion";
                break;
            case SortType.SortType_Begin:
                ishideArrow = true;
                SortName = "SortTypeDefault";
                break;
            default:
                Debug.LogError("StarLevelBagCtrl _RefreshBtn_SortPrice Error SortState : " + SortStateFitler.SortState);
                break;
        }
        m_arrowSortPrice.gameObject.SetActive(!ishideArrow);
        m_arrowSortPrice.cachedTransform.localEulerAngles = CurArrowRot;
        // For an unknown sort type SortName stays null, so the label keeps its previous text and
        // position.
        if (SortName != null)
        {
            m_txtSortName.text = SystemTips.GetTipsContent(SortName);
            m_txtSortName.cachedTransform.localPosition = CurNamePos;
        }
    }

    /// <summary>
    ///点击按照时装属性从小到大
    /// </summary>
    private void OnClick_SortFashionUp()
    {
        NeedRefreshSort(SortType.SortType_Fashion_UP);
    }

    /// <summary>
    /// 点击按照时装属性从大到小
    /// </summary>
    private void OnClick_SortFashionDown()
    {
        NeedRefreshSort(SortType.SortType_Fashion_Down);
    }
    /// <summary>
    /// 默认排序
    /// </summary>
    private void OnClick_SortNormal()
    {
        NeedRefreshSort(SortType.SortType_Begin);
    }

    #endregion
    #region 筛选菜单UI

    private void OnClick_UseFilter()
    {
        // Opening the filter menu clears any pending redraw flag. The flag is set again only if a
        // different category is then picked.
        if (m_FSMSubMenu != null)
        {
            m_FSMSubMenu.SendEvent("OnClick");
            m_isNeedRefresh = false;
        }
    }

    /// <summary>
    /// Each of these menu callbacks selects one filter category and closes the menu through
    /// RefreshByUICategory.
    /// </summary>
    private void OnActivateAll()
    {
        RefreshByUICategory(StarLevelBagFilter.Type_All);
    }

    private void OnActivateHair()
    {
        RefreshByUICategory(StarLevelBagFilter.Type_Hair);
    }

    private void OnActivateOther()
    {
        RefreshByUICategory(StarLevelBagFilter.Other);
    }

    private void OnActivateClothes()
    {
        RefreshByUICategory(StarLevelBagFilter.Type_Cloths);
    }

    private void OnActivateCoat()
    {
        RefreshByUICategory(StarLevelBagFilter.Type_Body);
    }

    private void OnActivateTrouser()
    {
        RefreshByUICategory(StarLevelBagFilter.Type_Leg);
    }

    private void OnActivateWing()
    {
        RefreshByUICategory(StarLevelBagFilter.Type_HandWing);
    }

    private void OnActivateTattoo()
    {
        RefreshByUICategory(StarLevelBagFilter.Type_Tattoo);
    }

    private void OnActivateShoes()
    {
        RefreshByUICategory(StarLevelBagFilter.Type_Feet);
    }

    /// <summary>
    /// 改变本地化名字
    /// </summary>
    private string GetNameByType(StarLevelBagFilter type)
    {
        // Maps a filter to the localized text key shown on the category label; any unlisted value
        // gets the "all" text.
        string curName=null;
        switch (type)
        {
            case StarLevelBagFilter.Type_All:
                curName = SystemTips.GetTipsContent("Goods_All");
                break;
            case StarLevelBagFilter.Type_Hair:
                curName = SystemTips.GetTipsContent("Goods_Hair");
                break;
            case StarLevelBagFilter.Type_Cloths:
                curName = SystemTips.GetTipsContent("Goods_Cloths");
                break;
            case StarLevelBagFilter.Type_Body:
                curName = SystemTips.GetTipsContent("Goods_Coat");
                break;
            case StarLevelBagFilter.Type_Leg:                
                curName = SystemTips.GetTipsContent("Goods_Trouser");
                break;
            case StarLevelBagFilter.Type_Feet:
                curName = SystemTips.GetTipsContent("Goods_Shoes");
                break;
            case StarLevelBagFilter.Type_HandWing:
                curName = SystemTips.GetTipsContent("Goods_Wing");
                break;
            case StarLevelBagFilter.Type_Tattoo:
                curName = SystemTips.GetTipsContent("Goods_Tattoo");
                break;
            case StarLevelBagFilter.Other:
                curName = SystemTips.GetTipsContent("Goods_Other");
                break;
            default:
                curName = SystemTips.GetTipsContent("Goods_All");
                break;
        }
        return curName;
    }

    /// <summary>
    /// 根据分类刷新列表
    /// </summary>
    private void RefreshByUICategory(StarLevelBagFilter type)
    {
        // Re-filters only when the category actually changes. Picking the same category just
        // closes the menu without redrawing. For a new category the grid redraw waits for
        // _HideSubMenu, which runs right after.
        if (m_CurFilter != type)
        {
            m_CurFilter = type;
            GetSortFilterItems();
            m_isNeedRefresh = true;
            UIUtils.LabelShow(m_lblGoodsType, GetNameByType(type));
        }
        _HideSubMenu();
    }

    private void OnClick_MenuBK()
    {
        _HideSubMenu();
    }

    
    private void _HideSubMenu()
    {
        // Sends the hide event only while the menu object is active, so closing an already hidden
        // menu sends nothing.
        if (m_MenuUI.activeSelf)
        {
            m_FSMSubMenu.SendEvent("in");//隐藏
        }

        // Redraws once for the category change and clears the flag, so a later close does not
        // redraw again.
        if (m_isNeedRefresh)
        {
            RefreshItemGrid();
            m_isNeedRefresh = false;
        }
    }

    #endregion


    /// <summary>
    /// 每次刷新Page回调
    /// </summary>
    /// <param name="curPage"></param>
    /// <param name="totalPage"></param>
    public void OnUpdatePage(int curPage, int totalPage)
    {
        // The grid calls this after each page change. For example, curPage 0 of 3 pages shows "1"
        // and "3".
        m_CurPage = curPage;
        m_TotalPage = totalPage;
        UIUtils.LabelShow(m_PageLabel, "ItemBag_Page", (m_CurPage + 1).ToString(), m_TotalPage.ToString());
    }

    public void ClickItemRes(StarLevelBagItem bagItem)
    {
        // Hands the clicked item to the main panel and hides this bag panel. Without a main panel
        // the click does nothing.
        if (m_MainUICtrl != null)
        {
            m_MainUICtrl.ShowClickItem(bagItem);
            UIUtils.SetActive(this, false);
        }
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    public void ClearData()
    {
        // Drops the cached category lists, so the next InitBagUI rebuilds them from the player's
        // bag. Filter, sort type and paging go back to their start values.
        m_CurPage = 0;
        m_TotalPage = 0;

        m_CurFilter = StarLevelBagFilter.Type_All;

        m_FilterItemDic = null;

        m_PlayerBase = null;

        // Clears the list object the current list points to, which may be one of the dropped
        // dictionary lists.
        m_CurItemList.Clear();

        m_CurSortType = SortType.SortType_Begin;
    }

    private void CloseClear()
    {
        // Unlike ClearData, this keeps the cached category lists. The next InitBagUI reuses them
        // with the default filter and sort order.
        m_CurFilter = StarLevelBagFilter.Type_All;

        m_CurSortType = SortType.SortType_Begin;
    }

    private void OnClickClose()
    {
        // Resets the filter and sort order before hiding the panel, so it reopens on all items in
        // the default order.
        CloseClear();
        UIUtils.SetActive(this, false);
    }
}
