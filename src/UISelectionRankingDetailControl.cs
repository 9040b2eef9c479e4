/*
 * Drives a ranking detail window. On show it loads a background texture, resets its state, selects
 * the best-match tab with the current-week view, and requests ranking pages of seven entries from
 * the server. Replies arrive through a handler registered in Start. They are cached with
 * SelectionRankingData.Serialize and passed to the active SelectionRankingGrid, along with a flag
 * saying whether a default model should be shown. Selecting a row tears down any previous player
 * model, then runs a restartable coroutine that builds a player from the cached entry, dresses it
 * in its listed clothes and attaches a UI camera inside the rectangle marked by two transforms.
 * Shared fields such as m_CurrentDetailType, m_CurrentRankingType, m_NeedShowDefaultModel and
 * m_IsChangeCurType link tab switches, requests and replies, so ClearDatas or ClearModelDatas runs
 * before a new tab or week is loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.ObjectPosition;
using LoveDance.Client.Logic.Selection;
using LoveDance.Client.Loader;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Selection;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Common.Messengers;

/// <summary>
/// 比赛派选手排行详情界面
/// </summary>
public class UISelectionRankingDetailControl : UIWnd
{
    #region Fields

    /// <summary>
    /// Index 0 is the best-match grid and index 1 the gift grid; the two tab handlers pick from
    /// this array by position, so it needs at least two entries.
    /// </summary>
    [SerializeField]
    private SelectionRankingGrid[] m_RankingGridArr;
    /// <summary>
    /// 当前排名
    /// </summary>
    [SerializeField]
    private UILabel m_MyRankingLabel;
    /// <summary>
    /// 展示选手的区域左上方坐标点位置
    /// </summary>
    [SerializeField]
    private Transform m_ShowRectTL;
    /// <summary>
    /// 展示选手的区域右下方坐标点位置
    /// </summary>
    [SerializeField]
    private Transform m_ShowRectBR;
    /// <summary>
    /// Camera passed to CreateUIRoleCamera together with the positions of the two corner
    /// transforms.
    /// </summary>
    [SerializeField]
    private Camera m_ShowCamera;
    /// <summary>
    /// Receives the displayed player, wrapped in an AllPlayBase, once the model has been built.
    /// </summary>
    [SerializeField]
    private PlayerScrutinizeControl m_ScrutinizeControl;
    /// <summary>
    /// 加载Loading
    /// </summary>
    [SerializeField]
    private GameObject m_ModelLoading;
    /// <summary>
    /// Turned on when a ranking page is requested and turned off when OnGetSelectionRankingDatasRes
    /// handles the reply.
    /// </summary>
    [SerializeField]
    private GameObject m_RankLoading;
    [SerializeField]
    private UISelectionRankingRulesControl m_RankingRules;
    [SerializeField]
    private UISelectionRankingRulesControl m_NewRankingRules;
    [SerializeField]
    private UILabel m_Tip;
    /// <summary>
    /// Grid of the active tab, set by OnCheckBestMatchRanking or OnCheckGiftRanking; server replies
    /// are routed into it.
    /// </summary>
    private SelectionRankingGrid m_DetailGrid;
    [SerializeField]
    private UITexture m_TexBackground;
    [SerializeField]
    private UILabel m_OtherLabel;
    [SerializeField]
    private UICheckboxExtern m_CurrentWeekCheckbox;
    [SerializeField]
    private UICheckboxExtern m_BestMatchCheckbox;
    /// <summary>
    /// Current or last week; together with m_CurrentRankingType it decides the SelectionRankingType
    /// sent in each request.
    /// </summary>
    private ERankingDetailType m_CurrentDetailType;
    private const string s_RoleNamePrefix="__RankingModel__";
    /// <summary>
    /// Set on a tab or week switch so ShowPlayers rebuilds the model even when the same rank number
    /// is picked again, because that rank now belongs to a different list.
    /// </summary>
    private bool m_IsChangeCurType;
    private PlayerBase m_Player;
    private uint m_PlayerId;
    private SelectionTabType m_CurrentRankingType = SelectionTabType.BEST_MATCH;
    /// <summary>
    /// Slot taken from ObjectPositionData.RegistModelPosition while a model is shown, and handed
    /// back by UnRegistModelPosition in ClearModelDatas.
    /// </summary>
    private Vector3 m_PlayerPosition = ObjectPositionData.DefaultPositon;
    /// <summary>
    /// Passed to the grid with the next reply so it can show a default model; cleared once any
    /// reply is handled.
    /// </summary>
    private bool m_NeedShowDefaultModel;
    private SelectionRankingItem m_CurrentSelectedRankItem;
    /// <summary>
    /// Rank of the selected row, stored as a float; ClearDatas resets it to 0.
    /// </summary>
    private float m_CurrentSelectedRank;
    /// <summary>
    /// PlayerModel加载协程
    /// </summary>
    private CoroutineHelper<ushort> m_ShowPlayerCoroutine;
    private string m_strBackgroundName = "bj_13";

    #region 动效(Path配表路径)
    private GameObject m_EffectObj;
    private string m_EffectName;
    #endregion

    #endregion

    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_selectionranking;
        }
    }

    /// <summary>
    /// Created lazily so one helper instance is reused; ClearModelDatas calls StopCoroutine on it
    /// to cancel a model load before another starts.
    /// </summary>
    private CoroutineHelper<ushort> ShowPlayerCoroutine
    {
        get
        {
            if (m_ShowPlayerCoroutine == null)
                m_ShowPlayerCoroutine = new CoroutineHelper<ushort>(this, ShowNewPlayer);
            return m_ShowPlayerCoroutine;
        }
    }

    bool m_bListInit = false;
    /// <summary>
    /// The info card listener added here is removed in OnDisable, so it only affects the model
    /// while the window is enabled.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        Messenger<bool>.AddListener("ShowInfoCardInRanking", OnShowInfoCard);
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        Messenger<bool>.RemoveListener("ShowInfoCardInRanking", OnShowInfoCard);
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);

        InitUI();

        InitRankingDetail();
    }

    /// <summary>
    /// Clears data and the model, sets the no-data tip text and hides both loading indicators that
    /// ClearDatas turned on. It then ticks the best-match checkbox without firing its message,
    /// calls that handler directly, and shows the out-of-ranking text until a reply supplies a
    /// rank.
    /// </summary>
    private void InitRankingDetail()
    {
        ClearDatas();
        UIUtils.LabelShow(m_Tip, "Ranking_NoData");
        UIUtils.SetActive(m_ModelLoading, false);
        UIUtils.SetActive(m_RankLoading, false);
        // Set again here because ClearDatas clears this flag.
        m_NeedShowDefaultModel = true;
        //选中最佳搭配排行
        if (m_BestMatchCheckbox != null)
            m_BestMatchCheckbox.CheckedWithoutSendMsg = true;
        OnCheckBestMatchRanking(true);
        ShowMyRank(0);
    }

    public override void OnHideWnd()
    {
        base.OnHideWnd();
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void InitUI()
    {
        // The coroutine sets ReadyShow once the texture load finishes, whether or not a texture
        // was found.
        StartCoroutine(InitTexBackground());
    }
    /// <summary>
    /// 初始相关Texture
    /// </summary>
    IEnumerator InitTexBackground()
    {
        // Steps the loader's enumerator by hand, one step per frame, so the load runs inside this
        // coroutine.
        var itor = ExtraLoader.LoadExtraTextureSync(m_strBackgroundName);
        while (itor.MoveNext()) yield return null;
        Texture tempNewTex = ExtraLoader.GetExtraTexture(m_strBackgroundName);
        if (tempNewTex != null)
        {
            m_TexBackground.mainTexture = tempNewTex;
        }
        ReadyShow = true;
    }

    /// <summary>
    /// Unhooks the texture from m_TexBackground before releasing it, then clears models and room
    /// scene animations before closing.
    /// </summary>
    private void OnClickClose()
    {
        m_TexBackground.mainTexture = null;
        ExtraLoader.ReleaseExtraTexture(m_strBackgroundName, null);
        ClearDatas();
        AnimationLoader.ClearRoomSceneAnimation();
        UIMgr.CloseUI(this);
    }
     

    void Start()
    {
        // From here on, server replies carrying ranking pages are routed to
        // OnGetSelectionRankingDatasRes.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Selection_GetRankingDataRes, OnGetSelectionRankingDatasRes);
    }

    #region  RankingData
    /// <summary>
    /// 请求排行榜详情信息
    /// </summary>
    /// <param name="requestPage">请求页码</param>
    public void RequestRankingDetailDatas(ushort requestPage)
    {
        m_RankLoading.SetActive(true);
        // Page size is fixed at seven; requestPage is sent unchanged as the page to fetch.
        NetworkMgr.SendMsg(new GameMsg_C2S_Selection_GetRankingData { SelectionType = GetSelectionType(), CurrentPage = requestPage, PageSize = 7 });
    }

    /// <summary>
    /// Maps the week view and tab to the server's list type; for example, LastWeek with GIFT gives
    /// eSelectionRankingType_LastGiftRank. Any other combination stays eSelectionRankingType_Max.
    /// </summary>
    private SelectionRankingType GetSelectionType()
    {
        SelectionRankingType selectionType = SelectionRankingType.eSelectionRankingType_Max;
        if (m_CurrentDetailType == ERankingDetailType.CurrentWeek)
        {
            if (m_CurrentRankingType == SelectionTabType.BEST_MATCH)
                selectionType = SelectionRankingType.eSelectionRankingType_PraiseRank;
            else if (m_CurrentRankingType == SelectionTabType.GIFT)
                selectionType = SelectionRankingType.eSelectionRankingType_GiftRank;
        }
        else if (m_CurrentDetailType == ERankingDetailType.LastWeek)
        {
            if (m_CurrentRankingType == SelectionTabType.BEST_MATCH)
                selectionType = SelectionRankingType.eSelectionRankingType_LastPraiseRank;
            else if (m_CurrentRankingType == SelectionTabType.GIFT)
                selectionType = SelectionRankingType.eSelectionRankingType_LastGiftRank;
        }
        return selectionType;
    }

    /// <summary>
    /// 显示选手
    /// </summary>
    public void ShowPlayers(SelectionRankingItem item)
    {
        // Changes the selection only when the rank differs from the current one or a tab or week
        // switch forced a rebuild; clicking the same row again otherwise does nothing.
        if (item != null && item.CurDataInfo != null)
        {
            if (m_CurrentSelectedRank != item.CurDataInfo.Rank || m_IsChangeCurType)
            {
                m_IsChangeCurType = false;
                if (m_CurrentSelectedRankItem != null)
                    m_CurrentSelectedRankItem.IsSelected = false;
                item.IsSelected = true;
                m_CurrentSelectedRank = item.CurDataInfo.Rank;
                m_CurrentSelectedRankItem = item;
                // Stops any running model load and frees the old model and its position slot
                // before the new load registers one.
                ClearModelDatas();
                // Only the rank is passed; ShowNewPlayer looks the entry up again in
                // SelectionRankingData instead of using the row's object.
                ShowPlayerCoroutine.StartCoroutine(m_CurrentSelectedRankItem.CurDataInfo.Rank, false);
            }
        }
        else
        {
            Debug.LogError("ShowPlayers error,RankingDetailItem is null ");
        }
    }

    /// <summary>
    /// Compares a ushort rank with the stored float rank.
    /// </summary>
    public bool IsSelectRank(ushort rank)
    {
        return m_CurrentSelectedRank == rank;
    }

    IEnumerator ShowNewPlayer(ushort level)
    {
        SelectionRankingInfo dataInfo = SelectionRankingData.GetRankingDataInfo(level);
        if (m_ModelLoading != null)
            m_ModelLoading.SetActive(true);
        // Registered before the model is created, because CreatePlayerModel places the new player
        // at this position.
        m_PlayerPosition = ObjectPositionData.RegistModelPosition();
        var itor = ShowPlayersAsync(level, dataInfo);
        while (itor.MoveNext()) yield return null; 
        if (m_ModelLoading != null)
            m_ModelLoading.SetActive(false);
    }

    /// <summary>
    /// The camera and the scrutinize target are set only if CreatePlayerModel produced a player,
    /// and only after the room scene animations have loaded.
    /// </summary>
    IEnumerator ShowPlayersAsync(ushort level, SelectionRankingInfo dataInfo)
    {
        if (dataInfo != null)
        {
            IEnumerator itor = null;
            itor = CreatePlayerModel(dataInfo);
            while (itor.MoveNext()) yield return null;
            if (m_Player != null)
            {
                //加载场景Loading
                itor = AnimationLoader.LoadRoomSceneAnimation();
                while (itor.MoveNext()) yield return null;
                AllPlayBase tempAllBase = new AllPlayBase(m_Player, null);
                m_Player.CreateUIRoleCamera(m_ShowRectTL.position, m_ShowRectBR.position, m_ShowCamera);
                m_ScrutinizeControl.TargetPlayer = tempAllBase;
            }
        }
        else
        {
            Debug.LogError("There is no PersonInfo for No." + level);
        }
    }
    /// <summary>
    /// 创建Player逻辑对象
    /// </summary>
    PlayerBase CreatePlayerLogic(SelectionRankingInfo info)
    {
        PlayerBase player = null;
        if (info != null)
        {
            // Builds the logic object from name, role id and sex, where a Sex value of 1 marks a
            // boy.
            player = PlayerManager.CreateLogic(new BriefAttr
            {
                m_strRoleName = info.Name,
                m_nRoleID = info.RoleId,
                m_bIsBoy = info.Sex == 1
            }, true, null, null, false);
            player.PlayerMoveType = PlayerMoveType.Fly;

        }
        return player;
    }
    /// <summary>
    /// 创建PlayerModel对象
    /// </summary>
    IEnumerator CreatePlayerModel(SelectionRankingInfo info)
    {
        if (info != null)
        {
            // m_Player and m_PlayerId are set before physics and clothes load, so ClearModelDatas
            // can find and destroy the model even while it is still being dressed.
            PlayerBase player = CreatePlayerLogic(info);
            if (player != null)
            {
                player.cachedTransform.position = m_PlayerPosition;
                m_Player = player;
                m_PlayerId = info != null ? info.RoleId : 0;
                var itor = player.CreatePhysics(false, PhysicsType.Basic);
                while (itor.MoveNext()) yield return null;
                m_Player.CurrentStyle = PlayerStyleType.World;

                // Turns the slot-to-item-id map into item records.
                List<CItemInfo> infos = GetInfoList(info.m_SelectionClothList);

                CItemInfo itemInfo = null;
                // Only cloth items are loaded, strictly one after another: each body part is
                // awaited before its cloth effect, and each item before the next.
                for (int i = 0, count = infos == null ? 0 : infos.Count; i < count; ++i)
                {
                    itemInfo = infos[i];
                    if (itemInfo != null && itemInfo.IsCloth())
                    {
                        // The asset name is the item's atlas name with ".clh" appended.
                        itor = player.LoadBodyPartAsync(itemInfo.m_nType, (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_strAtlas + ".clh", itemInfo.ExcludeItems, false);
                        while (itor.MoveNext()) yield return null;
                        itor = player.LoadClothEffect(itemInfo.m_nClothEffect, (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_ClothColor);
                        while (itor.MoveNext()) yield return null;
                    }
                }
            }
            else
            {
                Debug.LogError("NewPlayer create failed.");
            }
        }
        else
        {
            Debug.LogError("Function CreatePlayerModel's parameter 'info' is null.");
        }
    }

    /// <summary>
    /// Always returns a list, empty when clothDic is null; items follow the dictionary's key order,
    /// and ids unknown to ItemDataMgr are skipped.
    /// </summary>
    private List<CItemInfo> GetInfoList(Dictionary<ItemCloth_Type, uint> clothDic)
    {
        List<CItemInfo> infoList = new List<CItemInfo>();
        CItemInfo tempInfo = null;
        if (clothDic != null)
        {
            var enumeator = clothDic.Keys.GetEnumerator();
            while (enumeator.MoveNext())
            {
                var pos = enumeator.Current;
                tempInfo = StaticData.ItemDataMgr.GetByID(clothDic[pos]);
                if (tempInfo != null)
                {
                    infoList.Add(tempInfo);
                }
            }
        }
        return infoList;
    }

    /// <summary>
    /// 选择最佳搭配排行榜
    /// </summary>
    private void OnCheckBestMatchRanking(bool isChecked)
    {
        // Swaps in the praise ranking rewards for the current period before switching to the
        // best-match grid.
        SelectionData.CurRankingRewardList = StaticData.SelectionPraiseRankingRewardMgr.GetPraiseRankingRewardByPeriod(SelectionData.m_TimeInfo.Period);
        m_DetailGrid = m_RankingGridArr[0];
        m_CurrentRankingType = SelectionTabType.BEST_MATCH;
        UIUtils.LabelShow(m_OtherLabel, "收到赞");
        RefreshGrid(isChecked);
    }
    /// <summary>
    /// 选择礼物总积分排行榜
    /// </summary>
    private void OnCheckGiftRanking(bool isChecked)
    {
        // Swaps in the present ranking rewards for the current period before switching to the gift
        // grid.
        SelectionData.CurRankingRewardList = StaticData.SelectionPresentRankingRewardMgr.GetPresentRankingRewardByPeriod(SelectionData.m_TimeInfo.Period); ;
        m_DetailGrid = m_RankingGridArr[1];
        m_CurrentRankingType = SelectionTabType.GIFT;
        UIUtils.LabelShow(m_OtherLabel, "礼物积分");
        RefreshGrid(isChecked);
    }

    /// <summary>
    /// When checked, clears all data, forces a model rebuild and a default model, resets to the
    /// current week without firing the week checkbox, then initializes and shows the grid. When
    /// unchecked, it only closes the grid.
    /// </summary>
    private void RefreshGrid(bool isChecked)
    {
        if (m_DetailGrid != null)
        {
            if (isChecked)
            {
                ClearDatas();
                m_IsChangeCurType = true;
                m_NeedShowDefaultModel = true;
                if (m_CurrentWeekCheckbox != null)
                    m_CurrentWeekCheckbox.CheckedWithoutSendMsg = true;
                m_CurrentDetailType = ERankingDetailType.CurrentWeek;
                m_DetailGrid.InitGrid();
                m_bListInit = true;
                m_DetailGrid.ShowGrid();
            }
            else
            {
                m_DetailGrid.CloseGrid();
            }
        }
    }

    /// <summary>
    /// 本周切换按钮事件监听
    /// </summary>
    private void OnClickCurWeek()
    {
        RefreshDetailRanking(ERankingDetailType.CurrentWeek);
    }
    /// <summary>
    /// 上周切换按钮事件监听
    /// </summary>
    private void OnClickLastWeek()
    {
        RefreshDetailRanking(ERankingDetailType.LastWeek);
    }
    /// <summary>
    /// Ignores a click on the week already shown; otherwise it drops the model, forces a rebuild
    /// with a default model and requests page 0 of the new list.
    /// </summary>
    private void RefreshDetailRanking(ERankingDetailType type)
    {
        if (m_CurrentDetailType != type)
        {
            ClearModelDatas();
            m_IsChangeCurType = true;
            m_CurrentDetailType = type;
            m_NeedShowDefaultModel = true;
            RequestRankingDetailDatas(0);
        }
    }
    /// <summary>
    /// 点击查看详情页
    /// </summary>
    private void OnClickInfoCard()
    {
        // Looks the entry up in SelectionRankingData by the selected rank and requests that role's
        // info card.
        if (m_CurrentSelectedRankItem != null && m_CurrentSelectedRankItem.CurDataInfo != null)
        {
            var targetInfo = SelectionRankingData.GetRankingDataInfo(m_CurrentSelectedRankItem.CurDataInfo.Rank);
            if (targetInfo != null)
            {
                MainLogic.RequestViewInfocard(targetInfo.RoleId);
            }
        }
    }
    /// <summary>
    /// 获取排行榜详情信息消息处理(新)
    /// </summary>
    private void OnGetSelectionRankingDatasRes(GameMsgBase msg)
    {
        // Caches the received list. A null or empty list shows the no-data tip and hides the grid;
        // a non-empty page goes to the grid with the total, the page number and the default-model
        // flag.
        GameMsg_S2C_Selection_GetRankingDataRes msgRes = msg as GameMsg_S2C_Selection_GetRankingDataRes;
        if (msgRes != null)
        {
            List<SelectionRankingInfo> rankingList = msgRes.RankingDatas;
            SelectionRankingData.Serialize(rankingList);
            bool haveData = msgRes.RankingDatas != null && msgRes.RankingDatas.Count > 0;
            UIUtils.SetActive(m_Tip, !haveData);
            if (m_DetailGrid != null)
            {
                m_DetailGrid.gameObject.SetActive(haveData);
                if (haveData)
                {
                    m_DetailGrid.RefreshDetailRankingInfos(rankingList, msgRes.Total, msgRes.CurrentPage, m_NeedShowDefaultModel);
                }
                // Cleared after the reply so that only the first reply after a reset asks the grid
                // for a default model.
                m_NeedShowDefaultModel = false;
            }

            ShowMyRank(msgRes.MyRanking);
            m_RankLoading.SetActive(false);
        }
    }

    /// <summary>
    /// A rank of 0 shows the out-of-ranking tip; any other value shows as text, for example 5 gives
    /// "NO.5".
    /// </summary>
    private void ShowMyRank(ushort myRank)
    {
        if (myRank > 0)
        {
            m_MyRankingLabel.text = "NO." + myRank;
        }
        else
        {
            m_MyRankingLabel.text = SystemTips.GetTipsContent("Ranking_OutOfRanking");
        }
    }

    /// <summary>
    /// Releases the loaded effect by name, destroys its instance and leaves both fields null.
    /// </summary>
    private void ReleaseEffect()
    {
        if (!string.IsNullOrEmpty(m_EffectName))
        {
            EffectLoader.ReleaseEffect(m_EffectName, null);
            m_EffectName = null;
        }
        if (m_EffectObj != null)
        {
            Destroy(m_EffectObj);
        }
        m_EffectObj = null;
    }

    /// <summary>
    /// Turns both loading indicators on, resets the selection and flags, releases the effect and
    /// the rule icons, then drops the model. Callers that need the indicators hidden must hide them
    /// afterwards, as InitRankingDetail does.
    /// </summary>
    public void ClearDatas()
    {
        m_NeedShowDefaultModel = false;
        m_CurrentSelectedRank = 0;
        m_RankLoading.SetActive(true);
        m_ModelLoading.SetActive(true);
        m_bListInit = false;
        ReleaseEffect();
        m_CurrentSelectedRankItem = null;
        m_RankingRules.ReleaseIcon();
        m_NewRankingRules.ReleaseIcon();
        ClearModelDatas();
    }

    private void ClearModelDatas()
    {
        ShowPlayerCoroutine.StopCoroutine();
        // Hands the slot back to ObjectPositionData and stores whatever value it returns.
        m_PlayerPosition = ObjectPositionData.UnRegistModelPosition(m_PlayerPosition);
        if (m_Player != null)
        {
            var pT = m_Player;
            // The UI camera is destroyed before the player itself.
            pT.DestroyUIRoleCamera();
            pT.DestroyPlayerImmediate();
            m_Player = null;
        }
        m_PlayerId = 0;
    }
    #endregion
    #region UI

    private void OnClickOpenRules()
    {
        OpenRulesWnd();
    }
    /// <summary>
    /// 打开排行榜规则界面
    /// </summary>
    private void OpenRulesWnd()
    {
        // With this flag true, m_RankingRules is shown and initialized while m_NewRankingRules is
        // hidden.
        bool useOldUI = true;
        ShowRules(useOldUI);

        if (useOldUI)
        {
            m_RankingRules.InitRulesWnd();
        }
        else
        {
            m_NewRankingRules.InitRulesWnd();
        }
    }

    /// <summary>
    /// Exactly one of the two rules panels is active at a time: true shows m_RankingRules, false
    /// shows m_NewRankingRules.
    /// </summary>
    public void ShowRules(bool isActive)
    {
        UIUtils.SetActive(m_RankingRules, isActive);
        UIUtils.SetActive(m_NewRankingRules, !isActive);
    }

    #endregion

    /// <summary>
    /// Hides the model's UI camera while an info card is shown and shows it again when the card is
    /// hidden.
    /// </summary>
    private void OnShowInfoCard(bool showOrNot)
    {
        if (m_Player != null && m_Player.UIRoleCamera != null)
        {
            m_Player.UIRoleCamera.gameObject.SetActive(!showOrNot);
        }
    }
}
