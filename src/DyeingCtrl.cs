/*
 * Lets the player pick a dyeable cloth, preview it on a copy of the main player, and either
 * recolour one of up to two colour channels or swap its light effect, then sends the change to the
 * server. OnRefreshWnd builds m_Useable from worn items plus the cloth dye table, shows the grid
 * for the player's sex and starts CreatePlayer. Clicking a cloth fills m_DyeColorPairs and loads
 * the cloth onto the preview model. ConfirmToHSV opens the dye page, where the part toggles set
 * m_SelectedPartIndex, and most colour, button and material checks index by that value. Confirming
 * asks the player, sends a request, and the responses registered in Start update cached colours,
 * buttons and materials and open a reward window. OnHideWnd stops the loading coroutines and
 * destroys the preview model.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LoveDance.Client.Network;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.Dyeing;
using LoveDance.Client.Network.Mall;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Dyeing;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Dyeing;
using LoveDance.Client.Logic.Reward;
using LoveDance.Client.Logic.Prefab;
using ObjectPosition = LoveDance.Client.Logic.ObjectPosition;

/// <summary>
/// 染色界面控制器
/// </summary>
public class DyeingCtrl : UIWnd, IUpdatePageHandler
{
    /// <summary>
    /// ShowClothGrid rebuilds this grid from the sex-filtered list for the current filter and
    /// restores the page it was on.
    /// </summary>
    [SerializeField]
    private OverlappedGrid m_ClothGird;                                 // 衣服网格节点
    [SerializeField]
    private PlayerScrutinizeControl m_ScrutinizeControl;                // 模型查看器

    /// <summary>
    /// SetBackgroundSize reads the expected aspect ratio from this value; the default of 800 by 480
    /// gives about 1.667.
    /// </summary>
    [SerializeField]
    private Vector2 m_StandardSize = new Vector2(800, 480);             // 预期背景大小
    /// <summary>
    /// This corner and m_ShowRectBR are passed by world position to CreateUIRoleCamera and
    /// UpdateUIRoleCamera, which frame the preview model.
    /// </summary>
    [SerializeField]
    private Transform m_ShowRectTL;                                     // 人物展示区域位置:左上侧
    [SerializeField]
    private Transform m_ShowRectBR;                                     // 人物展示区域位置:右下侧
    [SerializeField]
    private Camera m_ShowCamera;                                        // 人物展示相机

    /// <summary>
    /// Made active while CreatePlayer runs and hidden when it finishes.
    /// </summary>
    [SerializeField]
    private GameObject m_ModelLoading;                                  // 模型加载框

    // 全屏展示
    [SerializeField]
    private FullScreen_FullShowPlayer m_FullShow;                       // 全屏展示人物

    /// <summary>
    /// The cloth page and m_HSVPage are always switched in opposite states by SetInitState,
    /// ConfirmToHSV and ConfirmBack.
    /// </summary>
    [SerializeField]
    private GameObject m_ClothPage;                                     // 衣服界面节点
    [SerializeField]
    private GameObject m_HSVPage;                                       // HSV界面节点
    /// <summary>
    /// Disabled by SetInitState and enabled again by OnClickCloth, so the dye page can only be
    /// opened after a cloth has been chosen.
    /// </summary>
    [SerializeField]
    private UIImageButton m_DyeingBtn;                                  // 染色界面切换按钮(底部)

    [SerializeField]
    private DyeingClothTabMgr m_ClothTabMgr;                            // 衣服筛选页签管理器
    [SerializeField]
    private Glob_HelpCtrl m_HelpCtrl;                                   // H帮助界面

    /// <summary>
    /// SetState shows this node together with the reset, default, back and BR anchor nodes, and
    /// hides the close button while they are shown.
    /// </summary>
    [SerializeField]
    private GameObject m_Parts;                                         // 区域节点           
    [SerializeField]
    private UIImageButton m_ResetBtn;                                   // 返回上次按钮
    [SerializeField]
    private UIImageButton m_DefaultBtn;                                 // 默认颜色按钮
    [SerializeField]
    private GameObject m_CloseBtn;                                      // 关闭按钮
    [SerializeField]
    private GameObject m_BackBtn;                                       // 返回按钮
    [SerializeField]
    private GameObject m_AnchorBR;                                      // BR锚组合

    [SerializeField]
    private UIImageButton m_ConfirmBtn;                                 // 确认按钮
    [SerializeField]
    private UIGrid m_NodeGrid;                                          // 节点网格
    [SerializeField]
    private UIGrid m_MatGrid;                                           // 材料网格

    /// <summary>
    /// CheckToDye gives this picker DyeingColorOpt as its callback, so each colour picked here goes
    /// to the model and refreshes the buttons.
    /// </summary>
    [SerializeField]
    private DyeingCheckbox m_DyeCheckbox;                               // 染色器节点
    /// <summary>
    /// Its HaveCached and HaveDefault flags decide how ConfirmBack restores the effect and whether
    /// the effect-page buttons can be used.
    /// </summary>
    [SerializeField]
    private LightEffectCheckbox m_LightEffectCheckbox;                  // 自带光效勾选框

    // 材料
    [SerializeField]
    private GameObject m_MatItem;                                       // 材料节点
    [SerializeField]
    private Transform m_MatItemParent;                                  // 材料节点父类

    /// <summary>
    /// ShowParts activates the first ColorBlock entries of this array and checks the entry at
    /// m_SelectedPartIndex.
    /// </summary>
    [SerializeField]
    private UICheckboxExtern[] m_CheckParts;                            // 单片区域

    [SerializeField]
    private UITexture m_Background;                                     // 背景

    [SerializeField]
    private UICheckboxExtern m_MaleBtn;                                 // 形象Tab-男
    [SerializeField]
    private UICheckboxExtern m_FemaleBtn;                               // 形象Tab-女
    /// <summary>
    /// RefreshConfirmBtnLabel sets this label's text to match the current dye page.
    /// </summary>
    [SerializeField]
    private UILabel m_ConfirmbtnLabel;                                  // 确认按钮Label

    [SerializeField]
    private GameObject m_DyeingPlanNode;                                // 染色设置节点

    /// <summary>
    /// A copy of the main player's dress, created by CreatePlayer and destroyed by RemovePlayer; it
    /// is null before creation and after hiding, which is why the loading coroutines check it
    /// first.
    /// </summary>
    private PlayerBase m_ShowPlayer = null;                             // 当前展示人物
    private CItemBagFilter m_Filter = new CItemBagFilter();             // 物品筛选器
    /// <summary>
    /// The slot returned by RegistModelPosition; RemovePlayer passes it back to
    /// UnRegistModelPosition.
    /// </summary>
    private Vector3 m_PositionCache = Vector3.zero;                     // 仙女展示坐标
    /// <summary>
    /// OnHideWnd and RemovePlayer stop these handles, so no model load keeps running after the
    /// window is hidden.
    /// </summary>
    private CoroutineHelper m_ShowPlayerCor;                            // 游戏者协程
    private CoroutineHelper<CItemInfo> m_LoadClothCor;                  // 衣服加载协程
    private CoroutineHelper<CEffectDyeInfo> m_LoadDyeEffectCor;         // 染色效果加载协程
    private CoroutineHelper m_UnLoadDyeEffectCor;                       // 染色效果卸载协程

    /// <summary>
    /// AddFilterItemsData fills this map: the CLOTH key receives every entry, and the other keys
    /// receive only entries that pass their own filter.
    /// </summary>
    private Dictionary<ItemBagFilter, List<ItemUseableInfo>> m_Useable
        = new Dictionary<ItemBagFilter, List<ItemUseableInfo>>();       // 筛选后可用道具字典 Key=筛选条件,Value=物品列表
    /// <summary>
    /// 当前筛选条件
    /// </summary>
    private ItemBagFilter m_FilterType = ItemBagFilter.CLOTH;
    /// <summary>
    /// 当前服饰信息
    /// </summary>
    private ItemUseableInfo m_SelectedItemInfo;

    /// <summary>
    /// Created on the first RefreshMaterial call and reset on each later call, so the material UI
    /// items are reused instead of created again.
    /// </summary>
    private ItemCache<DyeingMatItem> m_MatCache;                            // 染色材料缓存

    /// <summary>
    /// Holds 0 or 1: OnClickCloth, ConfirmBack and OnClickGPart set 0 and OnClickBPart sets 1. It
    /// indexes both m_DyeColorPairs and CommonDef.ChannelPropertyIDs.
    /// </summary>
    private int m_SelectedPartIndex = 0;                            // 选择的通道Index
    /// <summary>
    /// 染色时临时存储信息：2个染色剂对应的颜色
    /// </summary>
    private List<ClothDyeingPair> m_DyeColorPairs = new List<ClothDyeingPair>(2)
    {
        new ClothDyeingPair(),           // 通道0
        new ClothDyeingPair()            // 通道1
    };
    /// <summary>
    /// 当前客户端玩家
    /// </summary>
    private PlayerBase m_CachePlayer;

    /// <summary>
    /// The grid reports this value through OnUpdatePage, ShowClothGrid restores it after a rebuild,
    /// and a tab click resets it to 0.
    /// </summary>
    private int m_CurPage = 0;                                          // 当前页码
    private bool m_SelectFemale = false;                                // 选中女服饰
    /// <summary>
    /// The effect that LoadDyeEffect last loaded onto the preview; UnLoadDyeEffect, ConfirmBack and
    /// OnHideWnd clear it.
    /// </summary>
    private CEffectDyeInfo m_CurEffectDyeInfo;                          // 当前特效染色信息
    /// <summary>
    /// Chooses the Color or Effect branch in the default, reset and confirm handlers and in
    /// RefreshMaterial.
    /// </summary>
    private DyeingType m_CurDyeingPage;                                 // 当前染色界面

    /// <summary>
    /// Ui Window ID
    /// </summary>
    public override UIFlag UIID
    {
        get { return UIFlag.ui_dyeing; }
    }

    /// <summary>
    /// 当前道具可用
    /// </summary>
    public bool IsUseable { get { return m_SelectedItemInfo != null && m_SelectedItemInfo.IsUseable; } }

    /// <summary>
    /// 确认染色按钮是否可用
    /// </summary>
    private bool CanConfirm
    {
        get
        {
            // Confirming needs a usable item and a selected channel whose pair can be reset, which
            // means the previewed colour has been changed from the saved one.
            return m_SelectedItemInfo != null
                && m_SelectedItemInfo.IsUseable
                && m_DyeColorPairs[m_SelectedPartIndex].CanReset;
        }
    }

    /// <summary>
    /// 默认按钮是否可用
    /// </summary>
    private bool CanDefault
    {
        get { return m_DyeColorPairs[m_SelectedPartIndex].CanDefault; }
    }

    /// <summary>
    /// 返回上次按钮是否可用
    /// </summary>
    private bool CanReset
    {
        get { return m_DyeColorPairs[m_SelectedPartIndex].CanReset; }
    }

    void Start()
    {
        // The four server responses are registered once, when the component starts, and route to
        // the handlers near the end of the class.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DyeClothRes, OnGetDyeClothRes);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MALL_BUYRESULT, OnBuyResult);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ClothEffectDyeRes, OnGetClothEffectDyeRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SaveDyePlanRes, OnGetSaveDyePlanRes);
    }

    //-------------------- 对话框基础包装方法 -------------------->
    /// <summary>
    /// 显示对话框
    /// </summary>
    /// <param name="wndData">传入参数</param>
    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);

        // Every showing rebuilds the whole window state through OnRefreshWnd.
        OnRefreshWnd();
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    override public void OnRefreshWnd()
    {
        base.OnRefreshWnd();

        SetBackgroundSize();
        // SetInitState puts the window back on the cloth page with all action buttons disabled
        // before the data is rebuilt.
        SetInitState();

        // GetAllClothItemsData must run before a sex tab is picked below, because picking a tab
        // calls ShowClothGrid, which reads m_Useable.
        m_CachePlayer = CommonLogicData.MainPlayer;
        // 衣服Grid网格数据获取
        GetAllClothItemsData();

        // Both tabs are shown and unchecked first, so only the tab that matches the main player
        // ends up checked.
        UIUtils.SetActive(m_FemaleBtn, true);
        UIUtils.SetActive(m_MaleBtn, true);
        if(m_MaleBtn != null)
            m_MaleBtn.CheckedInstantly = false;
        if(m_FemaleBtn != null)
            m_FemaleBtn.CheckedInstantly = false;
        // 刷新当前默认角色形象
        if (m_CachePlayer != null && m_CachePlayer.RoleAttr != null)
        {
            // When there is no main player or RoleAttr, no tab is picked and the grid stays empty
            // until the player clicks a tab.
            bool male = m_CachePlayer.RoleAttr.IsBoy;
            if (male) OnClickMaleCloth();
            else OnClickFemaleCloth();
        }

        // 设置衣服页签的监听函数
        if (m_ClothTabMgr != null)
        {
            // The tab manager calls OnClickClothTab with the chosen filter, which switches
            // m_FilterType and rebuilds the grid from page 0.
            m_ClothTabMgr.InitData(OnClickClothTab);
        }

        // 显示当前看模型
        CoroutineHelper.StartCoroutine(m_ShowPlayerCor, this, CreatePlayer);
        if (m_FullShow != null)
        {
            // Prepares the full-screen viewer that OnClickPreview uses later.
            m_FullShow.Init();
        }
    }

    /// <summary>
    /// 关闭时释放相关内存
    /// </summary>
    override public void OnHideWnd()
    {
        // Resetting the filter and page makes the next showing start on the CLOTH tab at page 0.
        m_Useable.Clear();
        m_FilterType = ItemBagFilter.CLOTH;
        m_CurPage = 0;

        m_CurEffectDyeInfo = null;
        // The cloth and effect coroutines are stopped before RemovePlayer destroys the model they
        // load onto.
        CoroutineHelper<CItemInfo>.StopCoroutine(m_LoadClothCor);
        CoroutineHelper<CEffectDyeInfo>.StopCoroutine(m_LoadDyeEffectCor);
        CoroutineHelper.StopCoroutine(m_UnLoadDyeEffectCor);

        RemovePlayer();
        base.OnHideWnd();
    }

    #region IUpdagePageHandler

    /// <summary>
    /// Records the grid's page so ShowClothGrid can return to it after the next rebuild.
    /// </summary>
    public void OnUpdatePage(int curPage, int totalPage)
    {
        m_CurPage = curPage;
    }

    #endregion

    // 刷新底下染色界面状态
    public void RefreshSelectDyeingState(DyeingType type)
    {
        // The Color page recomputes all three buttons from the selected channel. The Effect page
        // disables default and reset until LoadDyeEffect enables them again for a loaded effect.
        // Both pages then reload the material list and the confirm label.
        m_CurDyeingPage = type;
        if(type == DyeingType.Color)
        {
            RefreshBtnState();
        }
        else if(type == DyeingType.Effect)
        {
            UIUtils.SetEnable(m_DefaultBtn, false);
            UIUtils.SetEnable(m_ResetBtn, false);
        }
        RefreshMaterial();
        RefreshConfirmBtnLabel(type);
    }

    // 刷新确认按钮Label
    private void RefreshConfirmBtnLabel(DyeingType type)
    {
        // A type other than Color or Effect leaves the label text unchanged.
        if(type == DyeingType.Color)
        {
            UIUtils.LabelShow(m_ConfirmbtnLabel, "确认染色");
        }
        else if (type == DyeingType.Effect)
        {
            UIUtils.LabelShow(m_ConfirmbtnLabel, "确认更换");
        }
    }

    #region 界面初始化与背景调整

    /// <summary>
    /// 衣服界面初始化
    /// </summary>
    private void SetInitState()
    {
        // The HSV page, help panel and dye button all start hidden or disabled; OnClickCloth
        // enables the dye button.
        UIUtils.SetActive(m_ClothPage,true);
        UIUtils.SetActive(m_HSVPage, false);

        UIUtils.SetActive(m_HelpCtrl, false);

		// 染色按钮(HSV染色界面专用)
        UIUtils.SetEnable(m_DyeingBtn, false);

        // 按钮
        UIUtils.SetEnable(m_ResetBtn, false);
        UIUtils.SetEnable(m_DefaultBtn, false);
        UIUtils.SetEnable(m_ConfirmBtn, false);

        // SetState(false) hides the dye controls and shows the close button instead of the back
        // button.
        SetState(false);
    }

    /// <summary>
    /// 调整背景大小
    /// </summary>
    private void SetBackgroundSize()
    {
        // Scales the background to the screen's aspect ratio, keeping one side at the standard
        // size and lengthening the other.
        if (m_Background != null)
        {
            Vector3 curSize = new Vector3(Screen.width, Screen.height, 1);
            float expectRatio = m_StandardSize.x / m_StandardSize.y;
            float realRatio = curSize.x / curSize.y;
            // With 800 by 480 (ratio 1.667) on a 1024 by 768 screen (ratio 1.333), this branch
            // gives 800 by 600; on a 1920 by 1080 screen (ratio 1.778), the else branch gives
            // about 853 by 480.
            if (expectRatio >= realRatio)
            {
                m_Background.cachedTransform.localScale = new Vector3(m_StandardSize.x, m_StandardSize.x / realRatio, 1);
            }
            else
            {
                m_Background.cachedTransform.localScale = new Vector3(m_StandardSize.y * realRatio, m_StandardSize.y, 1);
            }
        }
    }

    #endregion

    #region 男女服饰展示与请求

    /// <summary>
    /// 将指定背包过滤后的道具缓存到Map中
    /// </summary>
    private void GetAllClothItemsData()
    {
        // Works in two passes. The first adds equipped dyeable items as usable. The second adds
        // every other dye-table item that passes the filter as not usable. hasItemDyeingInfos
        // records the item types already added so that no type is added twice.
        m_Useable.Clear();

        // 先取出玩家背包中的装备
        // 需要根据Matune去获取
        Dictionary<uint, CDyeingInfo> hasItemDyeingInfos = new Dictionary<uint, CDyeingInfo>();

        // Both passes test items against the CLOTH filter; AddFilterItemData then sorts them into
        // the sub-filters.
        ItemBagFilter roleFilter = ItemBagFilter.CLOTH;
        CItemInfo itemInfo = null;
        CDyeingInfo dyeingInfo = null;
        ItemUseableInfo useableInfo = null;

        // 遍历玩家身上是否有装备道具
        PlayerItem item = CommonLogic.GetMainPlayerItem();
        if (item != null)
        {
            CItemBase baseItem = null;
            // The filter gives the bag columns to scan, and each column's item list is walked in
            // turn.
            List<Item_Column> columns = m_Filter.GetFilterColumns(roleFilter);
            for (int i = 0, icnt = columns.Count; i < icnt; ++i)
            {
                List<CItemBase> list = item.GetItemList(columns[i]);

                for (int j = 0, jcnt = list.Count; j < jcnt; ++j)
                {
                    baseItem = list[j];
                    // Null entries and items for which IsValid returns false are skipped.
                    if (baseItem == null) continue;

                    // 检查其是否已到期
                    if (!baseItem.IsValid()) continue;

                    itemInfo = baseItem.ItemInfo;
                    // 检查其是否符合职业,服饰,就职度要求
                    if (!m_Filter.CheckFilter(roleFilter, itemInfo)) continue;

                    // 检查服饰染色表
                    dyeingInfo = StaticData.ClothDyeDataMgr.GetClothDyeInfo(itemInfo.m_nType);
                    // Items without a dye-table entry are dropped, and the next check keeps only
                    // items whose m_nMatune is negative.
                    if (dyeingInfo == null) continue;

                    // 只选择穿在身上的，未穿在身上的去道具栏选择
                    if (baseItem.m_nMatune >= 0) continue;

                    // 此时肯定可用，没到期&符合筛选条件
                    useableInfo = new ItemUseableInfo(itemInfo, dyeingInfo, true);
                    // Recording the type here makes the table pass skip this item, so the usable
                    // entry is the one kept.
                    hasItemDyeingInfos[itemInfo.m_nType] = dyeingInfo;

                    AddFilterItemsData(useableInfo);
                }
            }
        }

        Sex_Type sexType = CommonLogic.GetMainPlayerSexType();
        // 再将ClothDye.tab表里面的不在背包里面的道具存储起来
        foreach (KeyValuePair<uint, CDyeingInfo> pair in StaticData.ClothDyeDataMgr.ClothDyeInfoDict)
        {
            // ItemInfo类为null则可直接跳出
            itemInfo = StaticData.ItemDataMgr.GetByID(pair.Key);
            if (itemInfo == null) continue;

            // 面板展示的服饰不用解锁
            if (hasItemDyeingInfos.ContainsKey(pair.Key)) continue;
            // Table items for which ItemDataMgr has no item info, or that fail the CLOTH filter,
            // never appear in the grid.
            if (!m_Filter.CheckFilter(roleFilter, itemInfo)) continue;

            // Add cannot throw here because ContainsKey was checked just above.
            hasItemDyeingInfos.Add(pair.Key, pair.Value);

            // Not-usable entries are still listed; OnClickToHSV asks for confirmation before
            // previewing them.
            useableInfo = new ItemUseableInfo(itemInfo, pair.Value, false);
            AddFilterItemsData(useableInfo);
        }
    }

    /// <summary>
    /// 把道具Info存储到当前角色Map中
    /// </summary>
    /// <param name="itemInfo"></param>
    private void AddFilterItemsData(ItemUseableInfo itemInfo)
    {
        // The CLOTH list takes each entry without a filter check; the hair, jacket, pant and shoes
        // lists each apply their own filter.
        AddFilterItemData(ItemBagFilter.CLOTH, itemInfo, true);
        AddFilterItemData(ItemBagFilter.HAIR, itemInfo, false);
        AddFilterItemData(ItemBagFilter.JACKET, itemInfo, false);
        AddFilterItemData(ItemBagFilter.PANT, itemInfo, false);
        AddFilterItemData(ItemBagFilter.SHOES, itemInfo, false);
    }

    /// <summary>
    /// 将Info添加到返回值
    /// </summary>
    /// <param name="filterType"></param>
    /// <param name="itemInfo"></param>
    /// <param name="ignore"></param>
    private void AddFilterItemData(ItemBagFilter filterType, ItemUseableInfo itemInfo, bool ignore)
    {
        // When ignore is true the filter check is skipped and the entry is always added.
        if (!ignore && !m_Filter.CheckFilter(filterType, itemInfo.ItemInfo))
        {
            return;
        }

        if (!m_Useable.ContainsKey(filterType))
        {
            m_Useable.Add(filterType, new List<ItemUseableInfo> { itemInfo });
        }
        else
        {
            // List.Contains stops the same entry from being added twice to one filter's list.
            if (!m_Useable[filterType].Contains(itemInfo))
            {
                m_Useable[filterType].Add(itemInfo);
            }
        }
    }

    /// <summary>
    /// 点击男性服饰Tab
    /// </summary>
    void OnClickMaleCloth()
    {
        // The sex flag is set before ShowClothGrid because GetListBySex reads it.
        m_SelectFemale = false;
        if(m_MaleBtn != null)
            m_MaleBtn.CheckedInstantly = true;
        ShowClothGrid();
    }

    /// <summary>
    /// 点击女性服饰Tab
    /// </summary>
    void OnClickFemaleCloth()
    {
        // Same as the male tab, with the flag set to female.
        m_SelectFemale = true;
        if(m_FemaleBtn != null)
            m_FemaleBtn.CheckedInstantly = true;
        ShowClothGrid();
    }

    /// <summary>
    /// 输入服饰道具列表改变状态
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    private List<ItemUseableInfo> GetListBySex(List<ItemUseableInfo> list)
    {
        // Returns a new list and leaves the cached list unchanged. Entries that are null, have no
        // item info, or whose m_SexNeed differs from the selected sex are dropped.
        List<ItemUseableInfo> destList = new List<ItemUseableInfo>();
        Sex_Type sexType = m_SelectFemale ? Sex_Type.Female : Sex_Type.Male;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].ItemInfo != null && list[i].ItemInfo.m_SexNeed == sexType)
                destList.Add(list[i]);
        }
        return destList;
    }
    #endregion

    #region 衣服网格相关

    /// <summary>
    /// 显示当前选中的衣服
    /// </summary>
    private void ShowClothGrid()
    {
        // Returns without rebuilding when the grid is missing or the current filter has no list in
        // m_Useable.
        if (m_ClothGird == null) return;

        // The page is copied before RefreshGrid, which gets this window as its page handler, so
        // the page shown before the rebuild is the one restored.
        int tmp = m_CurPage;

        List<ItemUseableInfo> useable = null;
        if(!m_Useable.TryGetValue(m_FilterType,out useable)) return;

        // Each cell click calls OnClickCloth with that cell's ItemUseableInfo.
        m_ClothGird.RefreshGrid(GetListBySex(useable), new ClothDyeingHandler(m_ClothGird.transform, OnClickCloth), this);
        // 处理模型选中预览状态
        if (tmp > 0) m_ClothGird.ShowPage(tmp);
        // 由于启动时被关闭，需手动开启滚动条
        if (m_ClothGird.Grid != null) m_ClothGird.Grid.SetScrollActive();
    }

    /// <summary>
    /// 创建人物
    /// </summary>
    /// <returns></returns>
    IEnumerator CreatePlayer()
    {
        // The loading box stays visible until the model is set up.
        UIUtils.SetActive(m_ModelLoading, true);

        // A model left from an earlier run is reused, and only its physics, camera and position
        // are set up again.
        if (m_ShowPlayer == null)
        {
            // The copy takes the main player's dress, and IgnoreSync is set so the preview model
            // is kept apart from the player it was copied from.
            m_ShowPlayer = PlayerManager.CopyLogicDress(CommonLogicData.MainPlayer);
            m_ShowPlayer.name = "DyeingRole";
            m_ShowPlayer.IgnoreSync = true;
        }

        if (m_ShowPlayer != null)
        {
            // 无透视
            var itor = m_ShowPlayer.CreatePhysics();
            // Steps the physics enumerator once per frame until it is done.
            while (itor.MoveNext()) { yield return null; }

            AllPlayBase tempAllBase = new AllPlayBase(m_ShowPlayer, null);
            // The UI camera is framed by the two corner transforms and renders through
            // m_ShowCamera.
            m_ShowPlayer.CreateUIRoleCamera(m_ShowRectTL.position, m_ShowRectBR.position, m_ShowCamera);
            m_ScrutinizeControl.TargetPlayer = tempAllBase;

            m_ShowPlayer.CurrentStyle = PlayerStyleType.World;

            // The slot is kept in m_PositionCache so RemovePlayer can release it.
            m_PositionCache = ObjectPosition.ObjectPositionData.RegistModelPosition();
            m_ShowPlayer.cachedTransform.position = m_PositionCache;
        }
        UIUtils.SetActive(m_ModelLoading, false);
    }

    // 移除当前玩家
    private void RemovePlayer()
    {
        // Stopping the creation coroutine first means a model that is still loading is not set up
        // after it has been destroyed.
        CoroutineHelper.StopCoroutine(m_ShowPlayerCor);

        if (m_ShowPlayer != null)
        {
            PlayerBase localShowPlayer = m_ShowPlayer;
            localShowPlayer.DestroyUIRoleCamera();
            localShowPlayer.DestroyPlayerImmediate();
            m_ShowPlayer = null;
        }

        // The cached position is released even when no model exists.
        ObjectPosition.ObjectPositionData.UnRegistModelPosition(m_PositionCache);
    }

    // 全屏观看按钮
    private void OnClickPreview()
    {
        // OnFullShowBack rebuilds the UI camera that is destroyed here.
        if (m_FullShow != null && m_ShowPlayer != null)
        {
            // 摧毁此UIRole 因为镜头有变化 所以先摧毁 然后全屏显示再恢复相机即可
            m_ShowPlayer.DestroyUIRoleCamera();

            // Looks through all child PlayMaker FSMs, including inactive ones, and collects those
            // that CollectPlayMaker picks with the _ShowTime key for the full-screen show-time
            // area.
            PlayMakerFSM[] tempFSM = m_ShowPlayer.GetComponentsInChildren<PlayMakerFSM>(true);
            List<PlayMakerFSM> showTimeFSMList = new List<PlayMakerFSM>();
            GlobalFunc.CollectPlayMaker(tempFSM, showTimeFSMList, "_ShowTime");

            AllPlayBase tempAllBase = new AllPlayBase(m_ShowPlayer, null);
            // OnFullShowBack is the return callback.
            m_FullShow.ShowPlayer(tempAllBase, OnFullShowBack, PlayerStyleType.World, 1);

            m_FullShow.InitShowTimeArea(showTimeFSMList);
        }
    }

    /// <summary>
    /// 全屏展示返回调动
    /// </summary>
    void OnFullShowBack()
    {
        // Repeats the end of CreatePlayer: it restores the camera with UpdateUIRoleCamera,
        // retargets the viewer, sets the World style and registers a model position again.
        AllPlayBase tempAllBase = new AllPlayBase(m_ShowPlayer, null);

        // 恢复相机
        m_ShowPlayer.UpdateUIRoleCamera(m_ShowRectTL.position, m_ShowRectBR.position, m_ShowCamera, GameLayer.Player_UI);
        m_ScrutinizeControl.TargetPlayer = tempAllBase;

        m_ShowPlayer.CurrentStyle = PlayerStyleType.World;

        m_PositionCache = ObjectPosition.ObjectPositionData.RegistModelPosition();
        m_ShowPlayer.cachedTransform.position = m_PositionCache;
    }

    #endregion

    #region 对染色区域的处理

    /// <summary>
    /// 切换tab的界面刷新
    /// </summary>
    private void SelectTabType()
    {
        // The order matters. Controls are shown first, then the buttons and picker use the
        // selected channel, the page is forced to Color before materials load, and the grids are
        // repositioned last, after their children are active.
        SetState(true);
        RefreshBtnState();
        CheckToDye(DyeingColorOpt);
        m_CurDyeingPage = DyeingType.Color;
        RefreshMaterial();
        
        m_NodeGrid.Reposition();
        m_MatGrid.Reposition();
    }

    /// <summary>
    /// 刷新材料
    /// </summary>
    private void RefreshMaterial()
    {
        // Cleared on every call, so an early return below leaves the material list empty.
        if (m_MatCache == null)
        {
            m_MatCache = new ItemCache<DyeingMatItem>(m_MatItem, m_MatItemParent);
        }
        else
        {
            m_MatCache.ResetCache();
        }

        if (m_SelectedItemInfo == null) return;

        List<CItemReward> matList = null;
        if (m_CurDyeingPage == DyeingType.Color)
        {
            // Color-page materials depend on the selected channel.
            matList = m_SelectedItemInfo.DyeingInfo.GetDyeMatList(m_SelectedPartIndex);
        }
        else if (m_CurDyeingPage == DyeingType.Effect)
        {
            if (m_CurEffectDyeInfo != null)
            {
                matList = m_CurEffectDyeInfo.GetEffectDyeMatList();
            }
        }

        // A null list, for example on the Effect page with no effect loaded, leaves the list
        // empty.
        if (matList == null) return;

        DyeingMatItem uiItem = null;
        CItemReward item = null;
        uint count = 0;
        bool isOk = true;

        // Each material fills a pooled UI item with the required and owned counts; needing 3 while
        // owning 2 sets isOk to false.
        for (int i = 0; i < matList.Count; i++)
        {
            uiItem = m_MatCache.OccupyItem();
            if (uiItem != null)
            {
                item = matList[i];
                count = CommonLogic.GetAllItemTotalCount(item.ItemId);
                uiItem.SetItem(item.ItemId, item.Count, count);
                if (count < item.Count)
                    isOk = false;
            }
        }

        uint clothId = m_SelectedItemInfo.ItemInfo.m_nType;
        // Only the Effect page sets the confirm button from the material counts; on the Color
        // page, RefreshBtnState sets it.
        if(m_CurDyeingPage == DyeingType.Effect)
        {
            UIUtils.SetButtonEnable(m_ConfirmBtn, isOk && CanClickConfirm());
        }
        m_MatGrid.Reposition();
    }

    /// <summary>
    /// 刷新按钮状态
    /// </summary>
    private void RefreshBtnState()
    {
        // All three states come from the pair for the selected channel.
        UIUtils.SetEnable(m_ResetBtn, CanReset);
        UIUtils.SetEnable(m_DefaultBtn, CanDefault);
        UIUtils.SetEnable(m_ConfirmBtn, CanConfirm);
    }

    /// <summary>
    /// 刷新HSV
    /// </summary>
    private void RefreshHSV()
    {
        // Moves the picker to the selected channel's previewed colour after a channel switch.
        Color curColor = m_DyeColorPairs[m_SelectedPartIndex].CurColor;
        if (m_DyeCheckbox != null)
        {
            m_DyeCheckbox.SetColor(curColor);
        }
    }

    /// <summary>
    /// 设置外观
    /// </summary>
    /// <param name="isActive"></param>
    private void SetState(bool isActive)
    {
        // The close and back buttons are always shown in opposite states.
        UIUtils.SetActive(m_Parts, isActive);
        UIUtils.SetActive(m_ResetBtn, isActive);
        UIUtils.SetActive(m_DefaultBtn, isActive);
        UIUtils.SetActive(m_CloseBtn, !isActive);
        UIUtils.SetActive(m_BackBtn, isActive);
        UIUtils.SetActive(m_AnchorBR, isActive);
    }

    /// <summary>
    /// Check是否能够开始染色
    /// </summary>
    /// <param name="colorCallback"></param>
    private void CheckToDye(Callback<Color> colorCallback)
    {
        // Binds the picker to the selected channel's current colour. When the light-effect
        // checkbox exists, m_SelectedItemInfo must be set, which OnClickToHSV guarantees.
        if (m_DyeCheckbox != null)
        {
            m_DyeCheckbox.SetArgus(colorCallback, m_DyeColorPairs[m_SelectedPartIndex].CurColor);
        }

        if (m_LightEffectCheckbox != null)
        {
            m_LightEffectCheckbox.SetClothType((ItemCloth_Type)m_SelectedItemInfo.ItemInfo.GetClothPos());
            m_LightEffectCheckbox.m_CurClothId = m_SelectedItemInfo.ItemInfo.m_nType;
        }
    }

    #endregion
    //-------------------------------------------------------------

    #region UI点击按钮绑定方法 -------------------->

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    void OnClickClose()
    {
        // Closing leads to OnHideWnd, which releases the model.
        UIMgr.CloseUI(this);
    }

    /// <summary>
    /// 点击帮助
    /// </summary>
    void OnClickHelp()
    {
        // The help panel is activated before Show is called on it.
        if (m_HelpCtrl != null)
        {
            m_HelpCtrl.gameObject.SetActive(true);
            m_HelpCtrl.Show();
        }
    }

    /// <summary>
    /// 点击染色界面
    /// </summary>
    void OnClickToHSV()
    {
        // A usable cloth opens the dye page directly; a locked one first shows an OK tip whose
        // callback opens it, so a locked cloth can still be previewed.
        if (m_SelectedItemInfo != null)
        {
            if (m_SelectedItemInfo.IsUseable)
            {
                ConfirmToHSV();
            }
            else
            {
                string tips = SystemTips.GetTipsContent("ClothDye_ToHSV_Tip");
                TipsBoxMgr.ShowOKTipsBox(tips, ConfirmToHSV);
            }
        }
    }

    /// <summary>
    /// 确认转到HSV界面
    /// </summary>
    void ConfirmToHSV()
    {
        // The sex tabs are hidden on the dye page so the grid cannot change while dyeing.
        UIUtils.SetActive(m_ClothPage, false);
        UIUtils.SetActive(m_HSVPage, true);
        UIUtils.SetActive(m_FemaleBtn, false);
        UIUtils.SetActive(m_MaleBtn, false);
        SelectTabType();
        // ShowParts runs after SelectTabType, which has already shown the parts node.
        ShowParts(m_SelectedItemInfo.DyeingInfo.ColorBlock);
    }

    /// <summary>
    /// 转到服饰
    /// </summary>
    void OnClickToClothPage()
    {
        // Asks before leaving only when a usable item has some channel whose preview differs from
        // the saved colour; in any other case it leaves at once.
        bool bCanReset = false;
        if (m_SelectedItemInfo != null && m_SelectedItemInfo.IsUseable)
        {
            for (int i = 0, icnt = m_DyeColorPairs.Count; i < icnt; ++i)
            {
                bCanReset |= m_DyeColorPairs[i].CanReset;
            }
        }

        if (bCanReset)
        {
            string tips = SystemTips.GetTipsContent("ClothDye_Back_Tip");
            TipsBoxMgr.ShowYesNoTipsBox(tips, ConfirmBack);
        }
        else
        {
            ConfirmBack();
        }
    }

    /// <summary>
    /// 确定返回服装界面
    /// </summary>
    void ConfirmBack()
    {
        // Colours are restored first. If the checkbox holds a cached or default effect, reloading
        // the cloth restores the effect through LoadCloth; if not, the previewed effect is
        // unloaded.
        ResetDyeingColor();
        if (m_LightEffectCheckbox.HaveCached || m_LightEffectCheckbox.HaveDefault)
        {
            CoroutineHelper<CItemInfo>.StartCoroutine(m_LoadClothCor, this, LoadCloth, m_SelectedItemInfo.ItemInfo);
        }
        else
        {
            CoroutineHelper.StartCoroutine(m_UnLoadDyeEffectCor, this, UnLoadDyeEffect);
        }
        m_CurEffectDyeInfo = null;
        UIUtils.SetButtonEnable(m_ConfirmBtn, false);
        if (m_LightEffectCheckbox != null)
        {
            m_LightEffectCheckbox.ResetCheckboxState();
        }
        m_CurDyeingPage = DyeingType.Color;
        // Leaving always returns to channel 0 on the Color page.
        m_SelectedPartIndex = 0;
        SetState(false);
        UIUtils.SetEnable(m_ConfirmBtn, false);

        UIUtils.SetActive(m_ClothPage, true);
        UIUtils.SetActive(m_HSVPage, false);
        UIUtils.SetActive(m_FemaleBtn, true);
        UIUtils.SetActive(m_MaleBtn, true);

        // Rebuilds the grid with the current filter and saved page.
        ShowClothGrid();
    }

    /// <summary>
    /// 默认按钮调用
    /// </summary>
    void OnClickDefaultBtn()
    {
        // On the Color page, the picker and model get the table default and the buttons are
        // recomputed. On the Effect page, the checkbox shows the default effect and the default
        // button is disabled.
        if (m_CurDyeingPage == DyeingType.Color)
        {
            Color color = m_DyeColorPairs[m_SelectedPartIndex].DefaultColor;
            if (m_DyeCheckbox != null)
            {
                m_DyeCheckbox.SetColor(color);
            }

            DyeingColor(color);

            RefreshBtnState();
        }
        else if(m_CurDyeingPage == DyeingType.Effect)
        {
            if (m_LightEffectCheckbox != null)
            {
                m_LightEffectCheckbox.ShowDefaultEffect();
            }
            UIUtils.SetButtonEnable(m_DefaultBtn, false);
        }
    }

    /// <summary>
    /// 返回上一次按钮调用
    /// 需要刷新HSV控件状态，设置颜色，刷新按钮状态
    /// </summary>
    void OnClickResetBtn()
    {
        // On the Color page, the saved player colour is restored. On the Effect page, the
        // previewed effect is unloaded, the cached effect is shown, and reset and confirm are
        // disabled.
        if (m_CurDyeingPage == DyeingType.Color)
        {
            Color color = m_DyeColorPairs[m_SelectedPartIndex].CachePlayerColor;
            if (m_DyeCheckbox != null)
            {
                m_DyeCheckbox.SetColor(color);
            }

            DyeingColor(color);
            RefreshBtnState();
        }
        else if (m_CurDyeingPage == DyeingType.Effect)
        {
            CoroutineHelper.StartCoroutine(m_UnLoadDyeEffectCor, this, UnLoadDyeEffect);
            if (m_LightEffectCheckbox != null)
            {
                m_LightEffectCheckbox.ShowCachedEffect();
            }
            UIUtils.SetButtonEnable(m_ResetBtn, false);
            UIUtils.SetButtonEnable(m_ConfirmBtn, false);
        }
    }

    /// <summary>
    /// 染色界面确认按钮调用
    /// </summary>
    void OnClickConfirm()
    {
        // 错误提示
        if (m_CurDyeingPage == DyeingType.Color)
        {
            // The checks run in order: nothing changed gives the DontDye tip; then, because
            // CanConfirm also needs a usable item, a locked item gives the CantDye tip.
            string tips = null;
            if (!CanReset) 
            {
                tips = SystemTips.GetTipsContent("ClothDyeError_DontDye");
                TipsBoxMgr.ShowOKTipsBox(tips);
                return;
            }
            if (!CanConfirm)
            {
                tips = SystemTips.GetTipsContent("ClothDyeError_CantDye");
                TipsBoxMgr.ShowOKTipsBox(tips);
                return;
            }


            if (m_SelectedItemInfo != null)
            {
                // The request is sent only if the player answers yes.
                TipsBoxMgr.ShowYesNoTipsBox(GetDyeingConfirmTips(m_SelectedItemInfo), SendConfirmReq);
            }
        }
        else if(m_CurDyeingPage == DyeingType.Effect)
        {
            if(m_CurEffectDyeInfo != null)
            {
                // Effect confirmation needs a loaded effect; with none, the click does nothing.
                TipsBoxMgr.ShowYesNoTipsBox(GetDyeingConfirmTips(m_CurEffectDyeInfo), SendClothEffectDyeMsg);
            }
        }
        
    }

    /// <summary>
    /// 染色界面确认按钮确认请求染色
    /// </summary>
    void SendConfirmReq()
    {
        // Sends the dye-table ID, the channel and that channel's previewed colour, then waits for
        // the dye response.
        GameMsg_C2S_DyeClothReq msg = new GameMsg_C2S_DyeClothReq();
        msg.m_ItemId = m_SelectedItemInfo.DyeingInfo.ID;
        // The index is 0 or 1, so the byte cast keeps its value.
        msg.m_PartIndex = (byte)m_SelectedPartIndex;
        msg.m_Color = m_DyeColorPairs[m_SelectedPartIndex].CurColor;

        NetworkMgr.SendMsg(msg);
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_DyeClothRes);
    }

    // 发送特效染色请求
    void SendClothEffectDyeMsg()
    {
        GameMsg_C2S_ClothEffectDye msg = new GameMsg_C2S_ClothEffectDye();
        // Sends the item's dye-table ID with the previewed effect's ID.
        msg.m_nItemId = m_SelectedItemInfo.DyeingInfo.ID;
        msg.m_nEffectId = m_CurEffectDyeInfo.EffectID;
        NetworkMgr.SendMsg(msg);

        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_ClothEffectDyeRes);
    }

    // 弹出染色确认弹窗tips
    string GetDyeingConfirmTips(ItemUseableInfo info)
    {
        // Joins each material with a separator tip and wraps the result with the cloth name; for
        // materials A×2 and B×1 it gives the A item text, the separator, then the B item text. It
        // returns null when there is no info, dye info or material list.
        string tips = null;
        if (info == null || info.DyeingInfo == null) return tips;

        List<CItemReward> matList = info.DyeingInfo.GetDyeMatList(m_SelectedPartIndex);
        if (matList == null) return tips;

        StringBuilder sb = new StringBuilder();
        CItemReward reward = null;
        CItemInfo itemInfo = null;
        for (int i = 0; i < matList.Count; i++)
        {
            reward = matList[i];
            if (reward == null) continue;

            itemInfo = StaticData.ItemDataMgr.GetByID(reward.ItemId);
            if (itemInfo == null) continue;

            // The separator goes only between entries, never before the first.
            if (sb.Length > 0)
                sb.Append(SystemTips.GetTipsContent("All_DunHao"));
            sb.Append(SystemTips.GetTipsContent("ClothDyeConsumeItem", reward.Count, itemInfo.m_strName));
        }

        string strName = info.ItemInfo != null ? info.ItemInfo.m_strName : string.Empty;
        tips = SystemTips.GetTipsContent("ClothDyeConsumeConfirm", sb.ToString(), strName);
        return tips;
    }

    // 弹出特效弹窗tips
    string GetDyeingConfirmTips(CEffectDyeInfo info)
    {
        // Works like the colour overload but uses the effect's materials and the
        // EffectDyeConsumeConfirm tip, with the name taken from the selected cloth.
        string tips = null;
        if (info == null) return tips;

        List<CItemReward> matList = info.GetEffectDyeMatList();
        if (matList == null) return tips;

        StringBuilder sb = new StringBuilder();
        CItemReward reward = null;
        CItemInfo itemInfo = null;
        for (int i = 0; i < matList.Count; i++)
        {
            reward = matList[i];
            if (reward == null) continue;

            itemInfo = StaticData.ItemDataMgr.GetByID(reward.ItemId);
            if (itemInfo == null) continue;

            if (sb.Length > 0)
                sb.Append(SystemTips.GetTipsContent("All_DunHao"));
            sb.Append(SystemTips.GetTipsContent("ClothDyeConsumeItem", reward.Count, itemInfo.m_strName));
        }

        string strName = m_SelectedItemInfo.ItemInfo != null ? m_SelectedItemInfo.ItemInfo.m_strName : string.Empty;
        tips = SystemTips.GetTipsContent("EffectDyeConsumeConfirm", sb.ToString(), strName);
        return tips;
    }

    /// <summary>
    /// 点击树形Tab
    /// </summary>
    /// <param name="filterType"></param>
    void OnClickClothTab(ItemBagFilter filterType)
    {
        // Switching tabs starts from page 0 so no page left over from the previous list is
        // restored.
        m_FilterType = filterType;
        m_CurPage = 0;
        ShowClothGrid();
    }

    /// <summary>
    /// 点击衣服网格内衣服 - 颜色调用
    /// </summary>
    /// <param name="info"></param>
    void OnClickCloth(ItemUseableInfo info)
    {
        // 染色按钮设置为可用
        UIUtils.SetEnable(m_DyeingBtn, true);

        // Each click resets to channel 0 and reloads the cloth onto the model, even when the same
        // cell is clicked again.
        m_SelectedPartIndex = 0;
        CItemInfo itemInfo = info.ItemInfo;

        // Colours are read again only for a new item, so an unconfirmed preview of the same item
        // is kept.
        if (info != m_SelectedItemInfo)
        {
            if (m_SelectedItemInfo != null)
            {
                m_SelectedItemInfo.Checked = false;
            }

            // The bound is the smaller of two and the table's colour count; with one table colour,
            // only pair 0 is refreshed and pair 1 keeps its earlier values.
            for (int i = 0, icnt = Mathf.Min(m_DyeColorPairs.Count, info.DyeingInfo.Colors.Length); i < icnt; ++i)
            {
                ItemCloth_Type type = (ItemCloth_Type)itemInfo.GetClothPos();

                //染色表默认颜色
                m_DyeColorPairs[i].DefaultColor = info.DyeingInfo.Colors[i];
				// 读取本地 // 读取玩家具体
                DyeingData.GetDyeingColor(itemInfo.m_nType, i, out m_DyeColorPairs[i].CachePlayerColor);
                // The preview starts from the saved colour.
                m_DyeColorPairs[i].CurColor = m_DyeColorPairs[i].CachePlayerColor;
            }
        }

        m_SelectedItemInfo = info;
        // Loads the new cloth and its effect onto the preview model.
        CoroutineHelper<CItemInfo>.StartCoroutine(m_LoadClothCor, this, LoadCloth, itemInfo);
    }

    /// <summary>
    /// 区域1
    /// </summary>
    /// <param name="isChecked"></param>
    void OnClickGPart(bool isChecked)
    {
        // Uncheck events are ignored, so only the toggle that becomes checked switches the channel
        // and refreshes the materials, buttons and picker.
        if (isChecked)
        {
            m_SelectedPartIndex = 0;

            RefreshMaterial();
            RefreshBtnState();
            RefreshHSV();
        }
    }

    /// <summary>
    /// 区域2
    /// </summary>
    /// <param name="isChecked"></param>
    void OnClickBPart(bool isChecked)
    {
        // Same as the first part, selecting channel 1.
        if (isChecked)
        {
            m_SelectedPartIndex = 1;

            RefreshMaterial();
            RefreshBtnState();
            RefreshHSV();
        }
    }

    /// <summary>
    /// 显示颜色Types
    /// </summary>
    /// <param name="partNum"></param>
    void ShowParts(int partNum)
    {
        // With partNum 1, only the first toggle stays visible; the toggle at the selected index is
        // checked without animation.
        for (int i = 0, icnt = m_CheckParts.Length; i < icnt; ++i)
        {
            if (m_CheckParts[i] != null)
            {
                m_CheckParts[i].gameObject.SetActive(i < partNum);
                if (i == m_SelectedPartIndex)
                {
                    m_CheckParts[i].CheckedInstantly = true;
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// 加载衣服道具信息
    /// </summary>
    /// <param name="itemInfo"></param>
    /// <returns></returns>
    IEnumerator LoadCloth(CItemInfo itemInfo)
    {
        // Loads the cloth mesh and then removes effects that clash with it. The effect then comes
        // from the cloth's own m_nClothEffect, replaced by the equipped item's effect when that is
        // nonzero; with neither, the table default is loaded, and failing that the slot's effect
        // is unloaded.
        if (m_ShowPlayer != null)
        {
            if (itemInfo != null && itemInfo.IsCloth())
            {
                ItemCloth_Type newClothType = (ItemCloth_Type)itemInfo.GetClothPos();
                // Waits frame by frame until the body part has loaded before the effects are
                // changed.
                var itor = m_ShowPlayer.LoadBodyPartAsync(itemInfo.m_nType, (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_strAtlas + ".clh", itemInfo.ExcludeItems);
                while (itor.MoveNext()) { yield return null; }

                // A body or leg piece clears the suit effect, and a suit clears both the body and
                // leg effects.
                if (newClothType == ItemCloth_Type.ItemCloth_Type_Body || newClothType == ItemCloth_Type.ItemCloth_Type_Leg)
                {
                    itor = m_ShowPlayer.UnloadClothEffect(ItemCloth_Type.ItemCloth_Type_Suit);
                    while (itor.MoveNext()) { yield return null; }
                }
                else if (newClothType == ItemCloth_Type.ItemCloth_Type_Suit)
                {
                    itor = m_ShowPlayer.UnloadClothEffect(ItemCloth_Type.ItemCloth_Type_Body);
                    while (itor.MoveNext()) { yield return null; }
                    itor = m_ShowPlayer.UnloadClothEffect(ItemCloth_Type.ItemCloth_Type_Leg);
                    while (itor.MoveNext()) { yield return null; }
                }

                uint clothEffectId = 0;
                // 处理光效衣
                if (itemInfo.m_nClothEffect != 0)
                {
                    clothEffectId = itemInfo.m_nClothEffect;
                }

                // 处理玩家装备身上特效
                CEquipItem equipItem = CommonLogicData.MainPlayer.RoleItem.GetItemByType(itemInfo.m_nType) as CEquipItem;
                // An effect on the player's equipped copy takes priority over the item's built-in
                // effect.
                if (equipItem != null && equipItem.m_EffectId != 0)
                {
                    clothEffectId = equipItem.m_EffectId;
                }

                if (clothEffectId != 0)
                {
                    itor = m_ShowPlayer.LoadClothEffect(clothEffectId, (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_ClothColor);
                    while (itor.MoveNext()) { yield return null; }
                }
                else
                {
                    // 自动替换光效
                    CEffectDyeInfo defaultEffectInfo = StaticData.EffectDyeDataMgr.GetDefaultEffectByClothId(newClothType, itemInfo.m_nType);
                    // The default effect is loaded with colour 0; when there is no default, the
                    // slot's effect is unloaded so none is left from an earlier cloth.
                    if(defaultEffectInfo != null && defaultEffectInfo.EffectID != 0)
                    {
                        uint effectId = defaultEffectInfo.EffectID;
                        itor = m_ShowPlayer.LoadClothEffect(effectId, newClothType, 0);
                        while (itor.MoveNext()) { yield return null; }
                    }
                    else
                    {
                        itor = m_ShowPlayer.UnloadClothEffect(newClothType);
                        while (itor.MoveNext()) { yield return null; }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unloads the slot of the previously previewed effect, loads the new one, and only then stores
    /// it, so the button checks below read the new effect.
    /// </summary>
    IEnumerator LoadDyeEffect(CEffectDyeInfo info)
    {
        if(m_ShowPlayer != null && info != null)
        {
            IEnumerator itor = null;
            NewPlayer newPlayer = m_ShowPlayer as NewPlayer;

            //需要将之前的光效卸载掉
            uint clothId = m_SelectedItemInfo.ItemInfo.m_nType;
            if(m_CurEffectDyeInfo != null)
            {
                itor = newPlayer.UnloadClothEffect(m_CurEffectDyeInfo.ClothType);
                while (itor.MoveNext()) { yield return null; }
            }
            
            itor = newPlayer.LoadClothEffect(info.EffectID, info.ClothType, 0);
            while (itor.MoveNext()) { yield return null; }


            m_CurEffectDyeInfo = info;

            // 刷新默认、返回上一次按钮以及材料状态
            UIUtils.SetEnable(m_DefaultBtn, CanClickDefault());
            UIUtils.SetEnable(m_ResetBtn, CanClickReset());
            RefreshMaterial();
        }
    }

    // 计算默认按钮是否可用
    bool CanClickDefault()
    {
        // Enabled only when the previewed effect is not the cloth's default and the checkbox has a
        // default to return to.
        bool bCanClick = false;
        uint clothId = m_SelectedItemInfo.ItemInfo.m_nType;
        if (!m_CurEffectDyeInfo.IsDefault(clothId))
        {
            if (m_LightEffectCheckbox.HaveDefault)
            {
                bCanClick = true;
            }
        }
        return bCanClick;
    }

    // 计算返回上一次是否可用
    bool CanClickReset()
    {
        // With a cached effect, reset is enabled when the preview differs from it; without one,
        // reset is enabled when the preview differs from the default.
        bool bCanClick = false;
        uint clothId = m_SelectedItemInfo.ItemInfo.m_nType;
        if (m_LightEffectCheckbox.HaveCached)
        {
            if (!m_CurEffectDyeInfo.IsCached(clothId))
            {
                bCanClick = true;
            }
        }
        else
        {
            if (!m_CurEffectDyeInfo.IsDefault(clothId))
            {
                bCanClick = true;
            }
        }
        return bCanClick;
    }

    // 计算确认按钮是否可用
    bool CanClickConfirm()
    {
        // Needs a usable cloth and a preview that differs from the cached effect. It is then
        // enabled for a non-default effect, or for the default when the checkbox holds a different
        // cached effect, which means a switch back to the default.
        bool bCanClick = false;
        uint clothId = m_SelectedItemInfo.ItemInfo.m_nType;
        if (IsUseable && !m_CurEffectDyeInfo.IsCached(clothId))
        {
            // 切换了光效
            if (!m_CurEffectDyeInfo.IsDefault(clothId))
            {
                bCanClick = true;
            }

            // 仙女身上有自带光效（光效与当前光效不同）
            else if(m_LightEffectCheckbox.HaveCached)
            {
                bCanClick = true;
            }
        }
        return bCanClick;
    }

    /// <summary>
    /// Unloads only the slot of the previewed effect and then clears it; with no previewed effect,
    /// nothing changes.
    /// </summary>
    IEnumerator UnLoadDyeEffect()
    {
        if(m_ShowPlayer != null)
        {
            NewPlayer newPlayer = m_ShowPlayer as NewPlayer;
            if (m_CurEffectDyeInfo != null)
            {
                IEnumerator itor = newPlayer.UnloadClothEffect(m_CurEffectDyeInfo.ClothType);
                while (itor.MoveNext()) { yield return null; }

                m_CurEffectDyeInfo = null;
            }
        }
    }

    /// <summary>
    /// 染色选择颜色之后
    /// </summary>
    void DyeingColorOpt(Color color)
    {
        // The picker's callback: previews the colour, then recomputes the buttons.
        DyeingColor(color);
        RefreshBtnState();
    }

    /// <summary>
    /// 染色颜色
    /// </summary>
    /// <param name="color"></param>
    void DyeingColor(Color color)
    {
        // The colour is stored even when there is no model, so the buttons still reflect the
        // choice.
        m_DyeColorPairs[m_SelectedPartIndex].CurColor = color;
		
		if (m_SelectedItemInfo != null && m_ShowPlayer != null)
        {
            ItemCloth_Type type = (ItemCloth_Type)m_SelectedItemInfo.ItemInfo.GetClothPos();
            // The channel's shader property ID is looked up by the selected part index.
            int channel = CommonDef.ChannelPropertyIDs[m_SelectedPartIndex];


            m_ShowPlayer.SetClothItemColor(type, channel, color);
        }
    }

    /// <summary>
    /// 染色重置回之前的颜色
    /// </summary>
    void ResetDyeingColor()
    {
        // Every channel is restored to its saved colour on the model and in CurColor; without a
        // selected item or model, nothing changes.
        if (m_SelectedItemInfo != null && m_ShowPlayer != null)
        {
            for (int i = 0; i < m_DyeColorPairs.Count; i++)
            {
                ItemCloth_Type type = (ItemCloth_Type)m_SelectedItemInfo.ItemInfo.GetClothPos();
                int channel = CommonDef.ChannelPropertyIDs[i];

                m_ShowPlayer.SetClothItemColor(type, channel, m_DyeColorPairs[i].CachePlayerColor);

                m_DyeColorPairs[i].CurColor = m_DyeColorPairs[i].CachePlayerColor;
            }
        }
        
    }

    /// <summary>
    /// 返回染色请求的响应
    /// </summary>
    /// <param name="Msg"></param>
    void OnGetDyeClothRes(GameMsgBase Msg)
    {
        // Any error other than success shows the tip whose key is the error's enum name, and
        // nothing else changes.
        GameMsg_S2C_DyeClothRes resMsg = Msg as GameMsg_S2C_DyeClothRes;
        if (resMsg == null) return;

        DyeingError error = resMsg.m_Error;
        if (error != DyeingError.ClothDyeError_Success)
        {
            string tips = SystemTips.GetTipsContent(resMsg.m_Error.ToString());
            TipsBoxControl.ShowOKTipsBox(tips);
            return;
        }

        // The confirmed colour becomes both the saved and the current colour for that channel, so
        // reset and confirm are disabled until the next change.
        Color color = ColorUtility.GetColor(resMsg.m_Color);
        m_DyeColorPairs[resMsg.m_PartIndex].CachePlayerColor = color;
        m_DyeColorPairs[resMsg.m_PartIndex].CurColor = color;

        UIUtils.SetEnable(m_ResetBtn, false);
        UIUtils.SetEnable(m_DefaultBtn, CanDefault);
        UIUtils.SetEnable(m_ConfirmBtn, false);

        // Storing the colour lets the next GetDyeingColor for this item and channel return it.
        DyeingData.SetDyeingColor(resMsg.m_ItemId, resMsg.m_PartIndex, color);

        // Updates the real player's cloth colour to match.
        m_CachePlayer.RefreshDyeClothColor(resMsg.m_ItemId, resMsg.m_PartIndex, resMsg.m_Color);

        // Owned counts changed after the materials were spent.
        RefreshMaterial();

        // 弹出得到衣服界面
        ShowClothReward(resMsg.m_ItemId);
    }

    // 处理光效染色返回
    void OnGetClothEffectDyeRes(GameMsgBase msg)
    {
        // An error code of 0 means success; any other code is turned into a string and used as the
        // tip key.
        GameMsg_S2C_ClothEffectDyeRes resMsg = msg as GameMsg_S2C_ClothEffectDyeRes;

        if (resMsg != null)
        {
            if (resMsg.m_nError == 0)
            {
                UIUtils.SetEnable(m_ResetBtn, false);
                UIUtils.SetEnable(m_ConfirmBtn, false);

                // 保存成功则弹出得到衣服界面
                ShowClothReward(resMsg.m_nItemId);
                // Reloads the materials to show the counts left after the change.
                RefreshMaterial();
            }
            else
            {
                string tips = SystemTips.GetTipsContent(resMsg.m_nError.ToString());
                TipsBoxControl.ShowOKTipsBox(tips);
            }
        }
    }

    /// <summary>
    /// A successful mall purchase (result 0) reloads the materials so the new owned counts are
    /// shown.
    /// </summary>
    void OnBuyResult(GameMsgBase Msg)
    {
        GameMsg_S2C_MallMallBuyResult res = Msg as GameMsg_S2C_MallMallBuyResult;
        if (res == null) return;

        if (res.nResult == 0)
        {
            //当染料个数不足的时候确认背包购买之后，刷新染色信息
            RefreshMaterial();
        }
    }

    /// <summary>
    /// 返回获得衣服界面
    /// </summary>
    /// <param name="ItemId"></param>
    void ShowClothReward(uint ItemId)
    {
        // Looks up the item in every bag column and shows its current count and Matune in the
        // reward window; it returns when the player, bag or item is missing.
        if (m_CachePlayer == null || m_CachePlayer.RoleItem == null) return;
        CItemBase item = m_CachePlayer.RoleItem.GetItemByAllColumn(ItemId);
        if (item == null) return;

        RewardWndParam param = new RewardWndParam();
        param.m_type = RewardWndType.ClothDyeing;
        CItemReward reward = new CItemReward(ItemId, item.Count, item.Matune);
        param.SetReward(reward);
        UIMgr.ShowUISync(UIFlag.ui_reward, param);
    }

    // 展示
    public void ShowDyeingEffect(CEffectDyeInfo info)
    {
        // The public entry for previewing an effect; it runs only when a model exists and info is
        // non-null.
        if (m_ShowPlayer != null && info != null)
        {
            CoroutineHelper<CEffectDyeInfo>.StartCoroutine(m_LoadDyeEffectCor, this, LoadDyeEffect, info);
        }
    }

    //保存部件方案的请求
    public void SendSaveDyePlanMsg(uint planId)
    {
        // Saves only the selected channel's previewed colour under the plan ID, and does not wait
        // for the response.
        GameMsg_C2S_SaveDyePlan msg = new GameMsg_C2S_SaveDyePlan();
        msg.m_nPlan = planId;
        msg.m_nColor = m_DyeColorPairs[m_SelectedPartIndex].CurColor;
        NetworkMgr.SendMsg(msg);
    }

    //保存部件方案请求的返回
    void OnGetSaveDyePlanRes(GameMsgBase msg)
    {
        GameMsg_S2C_SaveDyePlanRes resMsg = msg as GameMsg_S2C_SaveDyePlanRes;

        if (resMsg != null && resMsg.m_nError == 0)
        {
            // Only a response with no error updates the local plan data and shows the saved toast.
            DyeingData.RefreshDyePlanInfo(resMsg.m_nPlan, resMsg.m_nColor);
            DynamicPrefabMgr.Instance.ToastTips.ShowToast(SystemTips.GetTipsContent("ClothDyeSavePlanSuc"));
        }
    }
}
