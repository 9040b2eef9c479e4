/*
 * Runs the friend ranking detail panel: it requests ranking pages from the server, shows the
 * selected player's 3D model, and handles praise and present results. Each ranking response is
 * cached in SelectionFriendsData, sorted by rank, and pushed into the grid, whose cells call back
 * into RequestRankingDetailDatas and ShowPlayers. Selecting an entry stops any running model
 * coroutine and destroys the old model. A new coroutine then creates the player, its physics,
 * clothes, room animation and UI camera, and hands it to the scrutinize control. Praise and
 * present successes update shared counters and friend lists, then rebuild the grid; ClearDatas and
 * ClearModelDatas release effects, icons, position slots and the model.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.ObjectPosition;
using LoveDance.Client.Loader;
using LoveDance.Client.Network.Selection;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Selection;
using LoveDance.Client.Data.Tips;

public class UISelectionFriendsDetailControl : NetMonoBehaviour
{
    /// <summary>
    /// Inspector reference to the owning window.
    /// </summary>
    [SerializeField] private UISelectionFriendsControl m_RankingCtrl = null;
    [SerializeField] private SelectionFriendsGrid m_DetailGrid = null;
    [SerializeField] private Transform m_ShowRectTL = null;
    [SerializeField] private Transform m_ShowRectBR = null;
    [SerializeField] private Camera m_ShowCamera = null;
    [SerializeField] private PlayerScrutinizeControl m_ScrutinizeControl = null;
    [SerializeField]
    private GameObject m_ModelLoading;
    [SerializeField]
    private GameObject m_RankLoading;
    [SerializeField]
    private UIRankingRulesControl m_RankingRules = null;
    [SerializeField]
    private UIRankingRulesControl m_NewRankingRules = null;
    [SerializeField]
    private UILabel m_Tip = null;

    private const string s_RoleNamePrefix = "__RankingModel__";

    private PlayerBase m_Player = null;
    private uint m_PlayerId = 0;
    /// <summary>
    /// Set by InitRankingDetail, passed to the grid with the first ranking response, then reset, so
    /// later pages pass false.
    /// </summary>
    private bool m_NeedShowDefaultModel = false;
    private SelectionFriendsItem m_CurrentSelectedRankItem = null;
    /// <summary>
    /// Rank of the current selection, compared against ushort ranks; ClearDatas resets it to 0.
    /// </summary>
    float m_CurrentSelectedRankIndex = 0;
    /// <summary>
    /// Holds a position slot registered while a model is shown; ClearModelDatas unregisters it and
    /// stores the value returned.
    /// </summary>
    private Vector3 m_PlayerPosition = ObjectPositionData.DefaultPositon;
    private CoroutineHelper<ushort> m_ShowPlayerCoroutine = null;

    GameObject m_EffectObj;
    string m_EffectName = null;

    /// <summary>
    /// Created lazily and wraps ShowNewPlayer with a rank argument; ClearModelDatas stops it before
    /// a new model is started.
    /// </summary>
    private CoroutineHelper<ushort> ShowPlayerCoroutine
    {
        get
        {
            if(m_ShowPlayerCoroutine == null)
            {
                m_ShowPlayerCoroutine = new CoroutineHelper<ushort>(this, new CallbackReturn<IEnumerator, ushort>(ShowNewPlayer));
            }
            return m_ShowPlayerCoroutine;
        }
    }

    /*************************************************
     * 标准接口
     *************************************************/
    /* IObserver Func */
    protected override void OnEnable()
    {
        base.OnEnable();

        // Added on enable and removed on disable, so the info card listener is active only while
        // this panel is enabled.
        Messenger<bool>.AddListener("ShowInfoCardInRanking", OnShowInfoCard);
    }
    protected override void OnDisable()
    {
        base.OnDisable();

        Messenger<bool>.RemoveListener("ShowInfoCardInRanking", OnShowInfoCard);
    }
   
    private void Start()
    {
        // Server response handlers are registered once, when the component starts.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Selection_GetRankingDataRes, OnGetSelectionRankingDatasRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Selection_PraiseRes, OnGetPraiseRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Selection_PresentRes, OnGetPresentRes);
    }

    /*************************************************
     * 逻辑接口
     *************************************************/
    #region Init
    // 初始化排行榜详情控件
    public void InitRankingDetail()
    {
        // ClearDatas turns both loading indicators on, so they are switched off right after it.
        ClearDatas();
        SelectionData.RefreshVipInfo();
        UIUtils.LabelShow(m_Tip, "Ranking_NoData");
        UIUtils.SetActive(m_ModelLoading, false);
        UIUtils.SetActive(m_RankLoading, false);
        m_NeedShowDefaultModel = true;
        if (m_DetailGrid != null)
        {
            m_DetailGrid.InitGrid();
        }
    }
    #endregion
    #region RequestData
    // 向服务器端请求Ranking数据.
    public void RequestRankingDetailDatas(ushort requestPage)
    {
        // This indicator is hidden again in OnGetSelectionRankingDatasRes.
        m_RankLoading.SetActive(true);
        NetworkMgr.SendMsg(new GameMsg_C2S_Selection_GetRankingData()
            {
                SelectionType = SelectionRankingType.eSelectionRankingType_FriendRank,
                CurrentPage = requestPage,
                PageSize = 8
            });
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_Selection_GetRankingDataRes);
    }
    #endregion

    #region ShowPlayers
    public void ShowPlayers(SelectionFriendsItem item)
    {
        if (item != null && item.RankingInfo != null)
        {
            // Choosing the already selected rank does nothing, so clicking rank 3 twice loads its
            // model once.
            if (m_CurrentSelectedRankIndex != item.RankingInfo.Rank)
            {
                if(m_CurrentSelectedRankItem != null)
                {
                    m_CurrentSelectedRankItem.IsSelected = false;
                }
                // 设置当前选中等级
                item.IsSelected = true;
                m_CurrentSelectedRankIndex = item.RankingInfo.Rank;
                // 设置当前的选择项
                m_CurrentSelectedRankItem = item;
                
                // Stops the previous coroutine and destroys the old model before the new one
                // starts.
                ClearModelDatas();
                // Only the rank is passed; ShowNewPlayer looks the data up again in
                // SelectionFriendsData.
                ShowPlayerCoroutine.StartCoroutine(m_CurrentSelectedRankItem.RankingInfo.Rank);
            }
        }
        else
        {
            Debug.LogError("ShowPlayers error,RankingDetailItem is null ");
        }
    }
    public bool IsSelectRank(ushort rank)
    {
        return m_CurrentSelectedRankIndex == rank;
    }
    // 创建PlayerBase对象并显示到UI界面
    private IEnumerator ShowNewPlayer(ushort level)
    {
        // 根据Level拿到数据
        SelectionRankingInfo dataInfo = SelectionFriendsData.GetRankingDataInfo(level);
        UIUtils.SetActive(m_ModelLoading, true);
        // Registers a model position that CreatePlayerModel places the player at.
        m_PlayerPosition = ObjectPositionData.RegistModelPosition();
        IEnumerator itor = ShowPlayersAsync(level, dataInfo);
        while (itor.MoveNext())
        {
            yield return null;
        }
        
        // Hidden once loading ends, whether or not data or a model was found.
        UIUtils.SetActive(m_ModelLoading, false);
    }
    private IEnumerator ShowPlayersAsync(ushort level, SelectionRankingInfo dataInfo)
    {
        if (dataInfo != null) // 如果拿到的数据不为空，创建角色
        {
            IEnumerator itor = null;
            itor = CreatePlayerModel(dataInfo);
            while (itor.MoveNext())
            {
                yield return null;
            }

            // m_Player is set by CreatePlayerModel only when the player logic was created.
            if (m_Player != null)
            {
                itor = AnimationLoader.LoadRoomSceneAnimation();
                while (itor.MoveNext())
                {
                    yield return null;
                }
                // 为了不改以前的逻辑 还是把player存入allplayerbase   不然整个服装 动作 还得改
                AllPlayBase tempAllBase = new AllPlayBase(m_Player, null);
                
                // The role camera is framed by the two corner transforms as seen through
                // m_ShowCamera.
                m_Player.CreateUIRoleCamera(m_ShowRectTL.position, m_ShowRectBR.position, m_ShowCamera);
                
                m_ScrutinizeControl.TargetPlayer = tempAllBase;
            }
        }
        else
        {
            Debug.LogError("There is no PersonInfo for No." + level);
        }
    }

    private PlayerBase CreatePlayerLogic(SelectionRankingInfo info)
    {
        PlayerBase tempPlayer = null;

        if (info != null)
        {
            // A Sex value of 1 makes a boy; any other value makes a girl.
            tempPlayer = PlayerManager.CreateLogic(new BriefAttr() { m_strRoleName = info.Name, m_nRoleID = info.RoleId, m_bIsBoy = (info.Sex == 1) }, true);
            tempPlayer.PlayerMoveType = PlayerMoveType.Fly;
        }

        return tempPlayer;
    }
    // 创建角色模型
    private IEnumerator CreatePlayerModel(SelectionRankingInfo info)
    {
        if (info != null)
        {
            PlayerBase player = CreatePlayerLogic(info);

            if (player != null)
            {
                player.cachedTransform.position = m_PlayerPosition;

                m_Player = player;
                m_PlayerId = info.RoleId;

                // Physics is created before any clothes are loaded, and the coroutine yields each
                // frame while it runs.
                IEnumerator itor = player.CreatePhysics(false, PhysicsType.Young);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                m_Player.CurrentStyle = PlayerStyleType.World;
                // 更换服装
                List<LoveDance.Client.Data.Item.CItemInfo> clothInfoList = GetInfoList(info.m_SelectionClothList);
                LoveDance.Client.Data.Item.CItemInfo clothInfo = null;
                // A null list counts as zero items.
                int count = clothInfoList != null ? clothInfoList.Count : 0;
                for (int i = 0; i < count; ++i)
                {
                    clothInfo = clothInfoList[i];

                    // Items that are not cloth are skipped.
                    if (clothInfo != null && clothInfo.IsCloth())
                    {
                        // The body part is loaded from the atlas name plus ".clh", then the cloth
                        // effect for the same slot.
                        itor =player.LoadBodyPartAsync(clothInfo.m_nType, (ItemCloth_Type)clothInfo.GetClothPos(), clothInfo.m_strAtlas + ".clh", clothInfo.ExcludeItems);
                        while (itor.MoveNext())
                        {
                            yield return null;
                        }
                        itor = player.LoadClothEffect(clothInfo.m_nClothEffect,(ItemCloth_Type)clothInfo.GetClothPos(),clothInfo.m_ClothColor);
                        while (itor.MoveNext())
                        {
                            yield return null;
                        }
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

    private List<LoveDance.Client.Data.Item.CItemInfo> GetInfoList(Dictionary<ItemCloth_Type, uint> clothDic)
    {
        // Returns an empty list for a null dictionary, and ids the item table does not know are
        // dropped; order follows the dictionary's key enumeration.
        List<LoveDance.Client.Data.Item.CItemInfo> tempList = new List<LoveDance.Client.Data.Item.CItemInfo>();
        LoveDance.Client.Data.Item.CItemInfo tempItemInfo = null;
        if (clothDic != null)
        {
            foreach (ItemCloth_Type tempKey in clothDic.Keys)
            {
                tempItemInfo = LoveDance.Client.Data.StaticData.ItemDataMgr.GetByID(clothDic[tempKey]);
                
                if (tempItemInfo != null)
                {
                    tempList.Add(tempItemInfo);
                }
            }
        }
        
        return tempList;
    }


    private void OnClickClose()
    {
        // Stops child creation for the current player before the data is cleared.
        ChildManager.StopChildCreat(m_Player);
        ClearDatas();
    }
    private void OnClickInfoCard()
    {
        if(m_CurrentSelectedRankItem != null && m_CurrentSelectedRankItem.RankingInfo != null)
        {
            // The info is read from the cached data by rank, not from the item itself.
            SelectionRankingInfo tempInfo = SelectionFriendsData.GetRankingDataInfo(m_CurrentSelectedRankItem.RankingInfo.Rank);
            if(tempInfo != null)
            {
                MainLogic.RequestViewInfocard(tempInfo.RoleId);
            }
        }
    }
    #endregion

    #region OnGetRankInfo
    private void OnGetSelectionRankingDatasRes(GameMsgBase msg)
    {
        GameMsg_S2C_Selection_GetRankingDataRes res = msg as GameMsg_S2C_Selection_GetRankingDataRes;
        if (res != null)
        {
            // Cached first, so that lookups by rank in ShowNewPlayer and OnClickInfoCard see this
            // page.
            SelectionFriendsData.Serialize(res.RankingDatas);

            // A null or empty list shows the no-data tip and hides the grid.
            bool hasData = res.RankingDatas != null && res.RankingDatas.Count > 0;
            UIUtils.SetActive(m_Tip, !hasData);
            if (m_DetailGrid != null)
            {
                m_DetailGrid.gameObject.SetActive(hasData);
                if (hasData)
                {
                    List<SelectionRankingInfo> tempRankListSortByLevel = res.RankingDatas;
                    // sort list order by Rank.
                    tempRankListSortByLevel.Sort(delegate(SelectionRankingInfo a, SelectionRankingInfo b)
                    {
                        return a.Rank.CompareTo(b.Rank);
                    });
                    m_DetailGrid.RefreshDetailRankingInfos(tempRankListSortByLevel, res.Total, res.CurrentPage,m_NeedShowDefaultModel);
                }
                // Cleared after the first response even when it held no data.
                m_NeedShowDefaultModel = false;
            }
            m_RankLoading.SetActive(false);
        }
    }
    #endregion

    private void OnGetPraiseRes(GameMsgBase msg)
    {
        GameMsg_S2C_Selection_PraiseRes res = msg as GameMsg_S2C_Selection_PraiseRes;
        if (res != null)
        {
            // Error code 0 is success.
            if(res.m_nError == 0)
            {
                // Free praises are used before bought ones: with 1 free and 3 bought, the first
                // success leaves 0 free and the next leaves 2 bought.
                if(SelectionData.PraiseFreeCount > 0)
                {
                    SelectionData.PraiseFreeCount--;
                }
                else
                {
                    SelectionData.m_BuyPraiseCount--;
                }

                 //点赞列表中即不能点赞 下次礼物也不能送了 ，不点赞就能送礼物了。
                if (!SelectionFriendsData.m_PraiseFriendList.Contains(res.m_nPlayerInfo.RoleId))
                {
                    SelectionFriendsData.m_PraiseFriendList.Add(res.m_nPlayerInfo.RoleId);
                }

                SelectionData.m_DailyPraiseCount++;
                if (m_DetailGrid != null)
                {
                    // The grid is rebuilt so it shows the new praise state.
                    m_DetailGrid.InitGrid();
                }
                
                SelectionData.ShowReward();
            }
            else
            {
                // The tip key is built from the error code, so error 3 reads "Selection_Praise_3".
                string Des = SystemTips.GetTipsContent("Selection_Praise_"+ res.m_nError);
                TipsBoxControl.ShowOKTipsBox(Des);

                // Error 5 also closes the friends window after the tip.
                if(res.m_nError == 5)  //点赞失败 关闭界面
                {
                    UIMgr.CloseUI(UIMgr.GetUIWnd(UIFlag.ui_selectionfriends));
                }
            }
        }
    }

    private void OnGetPresentRes(GameMsgBase msg)
    {
        GameMsg_S2C_Selection_PresentRes res = msg as GameMsg_S2C_Selection_PresentRes;
        if (res != null)
        {
            if (res.m_nError == 0)
            {
                // The recipient is recorded once in the present list.
                if (!SelectionFriendsData.m_PresentFriendList.Contains(res.m_nRoleId))
                {
                    SelectionFriendsData.m_PresentFriendList.Add(res.m_nRoleId);
                }
                
                if (m_DetailGrid != null)
                {
                    m_DetailGrid.InitGrid();
                }
            }
            else
            {
                string Des = SystemTips.GetTipsContent("Selection_Present_" + res.m_nError);
                TipsBoxControl.ShowOKTipsBox(Des);
                // Error 6 closes the friends window after the tip.
                if (res.m_nError == 6)
                {
                    UIMgr.CloseUI(UIMgr.GetUIWnd(UIFlag.ui_selectionfriends));
                }
            }
        }
    }
    #region Effect
    private void ReleaseEffect()
    {
        if (!string.IsNullOrEmpty(m_EffectName))
        {
            // The loaded effect is released by name, then the spawned object is destroyed and both
            // references are cleared.
            EffectLoader.ReleaseEffect(m_EffectName);
            m_EffectName = null;
        }

        if(m_EffectObj != null)
        {
            Destroy(m_EffectObj);
        }

        m_EffectObj = null;
    }
    #endregion

    #region Clear
    public void ClearDatas()
    {
        m_NeedShowDefaultModel = false;
        m_CurrentSelectedRankIndex = 0;
        // Both loading indicators are turned on here; InitRankingDetail hides them again.
        UIUtils.SetActive(m_ModelLoading, true);
        UIUtils.SetActive(m_RankLoading, true);
        ReleaseEffect();
        m_CurrentSelectedRankItem = null;
        // Both rules panels release their icons whichever one was shown.
        m_RankingRules.ReleaseIcon();
        m_NewRankingRules.ReleaseIcon();
        ClearModelDatas();
    }
    private void ClearModelDatas()
    {
        // The coroutine is stopped first so that a half-built model is not worked on after it is
        // destroyed.
        ShowPlayerCoroutine.StopCoroutine();
        m_PlayerPosition = ObjectPositionData.UnRegistModelPosition(m_PlayerPosition);
        if (m_Player != null)
        {
            PlayerBase tempPlayer = m_Player;
            // The UI camera is destroyed before the player that owns it.
            tempPlayer.DestroyUIRoleCamera();
			tempPlayer.DestroyPlayerImmediate();
			m_Player = null;
        }
        m_PlayerId = 0;
    }
    #endregion

    #region Rule
    private void OnClickOpenRules()
    {
        OpenRulesWnd();
    }

    private void OpenRulesWnd()
    {
        // With isOld set to true, ShowRules activates m_RankingRules, hides m_NewRankingRules and
        // initialises the first.
        bool isOld = true;
            
        ShowRules(isOld);
        if(isOld)
        {
            m_RankingRules.InitRulesWnd();
            
        }
        else
        {
            m_NewRankingRules.InitRulesWnd();
        }
    }

    public void ShowRules(bool isActive)
    {
        // Exactly one of the two rules panels is active after this call.
        m_RankingRules.gameObject.SetActive(isActive);
        m_NewRankingRules.gameObject.SetActive(!isActive);
    }
    #endregion

    #region InfoCardTool
    private void OnShowInfoCard(bool showOrNot)
    {
        // Hides the model's UI camera while the info card is shown and restores it when the card
        // is hidden.
        if(m_Player != null && m_Player.UIRoleCamera != null)
        {
            // 名片里面放了陪伴表情
            m_Player.UIRoleCamera.gameObject.SetActive(!showOrNot);
        }
    }
    #endregion
}
