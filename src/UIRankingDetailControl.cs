/*
 * Drives the detail view of one ranking board: it requests ranking pages from the game server or
 * through PostMgr for the global board, fills a RankingDetailGrid, and shows 3D models of
 * whichever entry the player selects. InitRankingDetail must run first, because it picks the
 * per-type prefab group that later requests and replies rely on. Selecting an entry clears the
 * previous models and starts a coroutine that builds one model, or a boy/girl pair with matched
 * couple animations and an optional outfit effect. Server replies come back through handlers
 * registered in Start and through public callbacks. ClearDatas and ClearModelDatas undo all of
 * this state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.CoupleCloth;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.CoupleCloth;
using LoveDance.Client.Logic.ObjectPosition;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Rank;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Network.Ranking;
using LoveDance.Client.Common.Messengers;

#region 排行榜详细类

/// <summary>
/// Keeps one set of shared state for the whole view: the current board type, the current detail
/// period, the selected entry, and the two model slots. Switching period or closing the view has to
/// reset this state through ClearModelDatas or ClearDatas, so that no old models or selection carry
/// over.
/// </summary>
public class UIRankingDetailControl : NetMonoBehaviour {
    #region 部分非MonoBehaviour字段

    /// <summary>
    /// Each created model's role name is this prefix plus the name of its Sex_Type value, for
    /// example "__RankingModel__Male".
    /// </summary>
    private const string s_RoleNamePrefix = "__RankingModel__";

    /// <summary>
    /// Maps a board type id to its prefab group. Awake fills it once per instance from the parallel
    /// serialized lists, and it stays null until then.
    /// </summary>
    private Dictionary<byte, DetailPrefabGroup> s_DetailPrefabsDic;

    #endregion

    #region 非序列化字段

    // 序列化字段
    #region 序列化字段

    [SerializeField]
    private UIRankingControl m_RankingCtrl;

    [SerializeField]
    private UILabel m_MyRankingLabel;

    [SerializeField]
    private RankingDetailGrid m_DetailGrid;

    [SerializeField]
    private Transform m_DetailPanel;

    // 默认选项
    [SerializeField]
    private UICheckboxExtern m_DefaultCheckBox;

    [SerializeField]
    private UIImageButton m_ActiveBtn;

    [SerializeField]
    private Transform m_ShowRectTL;

    [SerializeField]
    private Transform m_ShowRectBR;

    [SerializeField]
    private Camera m_ShowCamera;

    [SerializeField]
    private PlayerScrutinizeControl m_ScrutinizeControl;

    [SerializeField]
    private GameObject m_ModelLoading;

    [SerializeField]
    private GameObject m_RankLoading;
    
    [SerializeField]
    private GameObject m_InfoCardBtn;

    [SerializeField]
    private GameObject m_RulesBtn;

    [SerializeField]
    private UIRankingRulesControl m_RankingRules;

    [SerializeField]
    private UIRankingRulesControl m_NewRankingRules;
    
    [SerializeField]
    private PlayMakerFSM m_OpenDetail;
    
    [SerializeField]
    private UILabel m_Tip;

    /// <summary>
    /// m_TypeIds, m_ColTitlePrefabs, m_ItemPrefabs, m_ItemOffsets and m_PageSizes are parallel
    /// lists. Awake combines the entries at index i into a single DetailPrefabGroup keyed by
    /// m_TypeIds[i].
    /// </summary>
    [SerializeField]
    private List<byte> m_TypeIds = new List<byte>();
    
    [SerializeField]
    private List<GameObject> m_ColTitlePrefabs = new List<GameObject>();

    [SerializeField]
    private List<GameObject> m_ItemPrefabs = new List<GameObject>();

    [SerializeField]
    private List<float> m_ItemOffsets = new List<float>();

    [SerializeField]
    private List<byte> m_PageSizes = new List<byte>();

    /// <summary>
    /// Countdown in seconds before a couple animation pair is replayed. PlayAinmationEvent resets
    /// it to 2, and Update counts it down while m_bStartWatch is set.
    /// </summary>
    [SerializeField]
    private float m_CoupleAniInterval = 2f;

    /// <summary>
    /// The default of 1 only matters before InitRankingDetail, which overwrites it with the
    /// requested board type.
    /// </summary>
    private byte m_nTypeId = 1;

    #endregion

    /// <summary>
    /// Set when the period changes, so the next selection reloads models even when the same rank is
    /// clicked again.
    /// </summary>
    private bool m_IsChangeCurType = false;
    /// <summary>
    /// Sent as a byte in every page request. It is reset to CurrentWeek by InitRankingDetail.
    /// </summary>
    private ERankingDetailType m_CurrentDetailType = ERankingDetailType.CurrentWeek;
    private Transform m_DetailColNames;
    
    /// <summary>
    /// A slot taken from ObjectPositionData when models are shown and handed back in
    /// ClearModelDatas. Each created model is placed at this position.
    /// </summary>
    private Vector3 m_PlayerPosition = ObjectPositionData.DefaultPositon;

    private PlayerBase m_BoyPlayer;
    /// <summary>
    /// The role ids behind the two model slots. CreatModelByAttr uses them to match a child reply
    /// to its parent model, and they are 0 when the slot is empty.
    /// </summary>
    private uint m_BoyPlayerId;

    private PlayerBase m_GirlPlayer;
    private uint m_GirlPlayerId;

    private List<string> m_BoyAniList;
    private List<string> m_GirlAniList;
    private bool m_bStartWatch = false;
    
    /// <summary>
    /// True only until the first page reply after init or a period switch. It tells the grid to
    /// show a default model for that reply.
    /// </summary>
    private bool m_NeedShowDefaultModel;

    private RankingDetailItem m_CurrentSelectedRankItem;
    /// <summary>
    /// Rank of the selected entry. It is 0 after ClearDatas, so a selection of any nonzero rank
    /// passes the reselect guard.
    /// </summary>
    private float m_CurrentSelectedRank;

    #endregion

    #region 基本协程调用方法

    CoroutineHelper<ushort> m_ShowPlayerCoroutine;
    /// <summary>
    /// Created lazily and bound to this behaviour and ShowNewPlayer, so that ClearModelDatas can
    /// stop the running model build before it destroys the models.
    /// </summary>
    private CoroutineHelper<ushort> ShowPlayerCoroutine {
        get {
            if (m_ShowPlayerCoroutine == null) {
                m_ShowPlayerCoroutine = new CoroutineHelper<ushort>(this, ShowNewPlayer);
            }
            return m_ShowPlayerCoroutine;
        }
    }

    #endregion

    #region 监听事件

    /// <summary>
    /// While the view is enabled, the "ShowInfoCardInRanking" message toggles the model cameras
    /// through OnShowInfoCard.
    /// </summary>
    protected override void OnEnable() {
        base.OnEnable();
        Messenger<bool>.AddListener("ShowInfoCardInRanking", OnShowInfoCard);
    }

    protected override void OnDisable() {
        base.OnDisable();
        Messenger<bool>.RemoveListener("ShowInfoCardInRanking", OnShowInfoCard);
    }

    #endregion

    #region 部分只读属性

    public byte TypeId {
        get {
            return m_nTypeId;
        }
    }
    
    private GameObject m_EffectObj;
    private string m_EffectName;

    #endregion

    #region 公开的方法

    /// <summary>
    /// Resets the view for the board described by param. If the data is not ready, the no-data tip
    /// shows and the loading indicators stay off; if it is ready, the indicators show instead.
    /// ClearDatas must run before AttachPrefabs so that the title row of the previous board is
    /// destroyed first. AttachPrefabs must run before InitColNames, which writes into the title row
    /// that AttachPrefabs creates. InitGrid comes last, after the grid has its prefab, page size
    /// and offset.
    /// </summary>
    public void InitRankingDetail(RankingParam param) {
		// Passing 0 shows the out-of-ranking text until a reply brings the real rank.
		ShowMyRank(0);
        ClearDatas();

        bool isReleaseClick = param.m_RankingReady;
        UIUtils.LabelShow(m_Tip, "Ranking_NoData");
        UIUtils.SetActive(m_Tip, !isReleaseClick);

        UIUtils.SetActive(m_ModelLoading, isReleaseClick);
        UIUtils.SetActive(m_RankLoading, isReleaseClick);
        if (m_RankingCtrl != null) {
            //隐藏当前grid
            m_RankingCtrl.ShowDetail(true);
        }
        
        gameObject.SetActive(true); // 激活

        if (m_DefaultCheckBox != null) 
            m_DefaultCheckBox.CheckedGradually = true; // 选中默认项
        m_NeedShowDefaultModel = true;
        m_CurrentDetailType = ERankingDetailType.CurrentWeek;
        
        if (m_ActiveBtn != null)
            m_ActiveBtn.isEnabled = param.m_activeOpen;
        
        m_nTypeId = param.m_nTypeId;

        AttachPrefabs(); // 加载DetailPrefab
        InitColNames(param.m_ColTitleNames); // 初始化列名

        if (m_DetailGrid != null) {
            m_DetailGrid.InitGrid();
        }
    }

    /// <summary>
    /// Asks the server for one page of the current board and period, sized by the grid's page size.
    /// The reply is handled in OnGetRankingDatasSuc, which hides m_RankLoading again.
    /// </summary>
    public void RequestRankingDetailDatas(ushort requestPage) {
        if (m_DetailGrid != null) {
            m_RankLoading.SetActive(true);
            NetworkMgr.SendMsg(new GameMsg_C2S_GetRankingDatas() {
                CurrentPage = requestPage,
                PageSize = m_DetailGrid.PageSize,
                RankingDetailType = (byte)m_CurrentDetailType,
                TypeId = m_nTypeId
            });
            MsgWaitMgr.StartWaiting(GameMsgType.MSG_C2S_GetRankingDatas);

            Debug.Log("UIRankingDetailControl_RequestRankingDetailDatas");
        } else {
            Debug.LogWarning("m_DetailGrid is null, you may lost the reference.");
        }
    }
    
    /// <summary>
    /// Fetches a page of the global board through PostMgr. Any exception is caught here, and a tips
    /// box is shown only when the exception message is non-empty, so an exception with an empty
    /// message shows nothing.
    /// </summary>
    public void RequestGlobalRankingDetailDatas(ushort requestPage) {
        if (m_DetailGrid != null) {
            Debug.Log("UIRankingDetailControl_RequestGlobalRankingDetailDatas_requestPage: " + requestPage);
            Debug.Log("UIRankingDetailControl_RequestGlobalRankingDetailDatas_m_nTypeId: " + m_nTypeId);
            string requestError = null;
            try {
                PostMgr.GetGlobalRankingData(requestPage, m_nTypeId);
            } catch (System.Exception ex) {
                requestError = ex.Message;
            } finally {
                if (!string.IsNullOrEmpty(requestError)) {
                    TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("PostException"));
                }
            }
        } else {
            Debug.LogWarning("m_DetailGrid is null, you may lost the reference.");
        }
    }
    
    /// <summary>
    /// Uses the same reselect guard as ShowPlayers. Clicking the already selected rank does nothing
    /// unless m_IsChangeCurType is set. It moves the selection and asks PostMgr for the player's
    /// global details by role id and server id, and it builds no models itself.
    /// OnGetGlobalPlayerInfo shows them once the request finishes, and any exception message is
    /// shown to the user as-is.
    /// </summary>
    public void RequestGlobalPlayerInfo(RankingDetailItem item) {
        if (item != null && item.CurDataInfo != null) {
            if (m_CurrentSelectedRank != item.CurDataInfo.Rank || m_IsChangeCurType) {
                m_IsChangeCurType = false;
                if (m_CurrentSelectedRankItem != null) {
                    m_CurrentSelectedRankItem.IsSelected = false;
                }
                item.IsSelected = true;
                m_CurrentSelectedRank = item.CurDataInfo.Rank;
                m_CurrentSelectedRankItem = item;
                CRankingDataInfo dataInfo  = RankingData.GetRankingDataInfo(item.CurDataInfo.Rank);
                if (dataInfo != null) {
                    string requestError = null;
                    try {
                        PostMgr.GetGlobalPlayerInfo(dataInfo.RoleId, dataInfo.ServerId);
                    } catch (System.Exception ex) {
                        requestError = ex.Message;
                    } finally {
                        if (!string.IsNullOrEmpty(requestError)) {
                            TipsBoxMgr.ShowOKTipsBox(requestError);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 请求走当前PostMgr已经执行结束
    /// </summary>
    public void OnGetGlobalPlayerInfo() {
        // 清空之前人物模型
        ClearModelDatas();
        // Relies on RequestGlobalPlayerInfo having set m_CurrentSelectedRankItem; when it is null
        // this line fails.
        ShowPlayerCoroutine.StartCoroutine(m_CurrentSelectedRankItem.CurDataInfo.Rank);
    }

    public void HideInfoCardBtn() {
        UIUtils.SetActive(m_InfoCardBtn, false);
    }

    /// <summary>
    /// Selects item and rebuilds the models for its rank. For example, with rank 3 selected,
    /// clicking rank 3 again is ignored. After a switch to last week sets m_IsChangeCurType,
    /// clicking rank 3 clears that flag and reloads the models. The previous item is deselected
    /// first, so only one item is highlighted at a time.
    /// </summary>
    public void ShowPlayers(RankingDetailItem item) {
        if (item != null && item.CurDataInfo != null) {
            if (m_CurrentSelectedRank != item.CurDataInfo.Rank || m_IsChangeCurType) {
                m_IsChangeCurType = false;
                if (m_CurrentSelectedRankItem != null) {
                    m_CurrentSelectedRankItem.IsSelected = false;
                }
                item.IsSelected = true;
                m_CurrentSelectedRank = item.CurDataInfo.Rank;
                m_CurrentSelectedRankItem = item;

                RefreshInfoCardBtn();

                // 清空之前人物模型
                ClearModelDatas();
                ShowPlayerCoroutine.StartCoroutine(m_CurrentSelectedRankItem.CurDataInfo.Rank);
            }
        } else {
            Debug.LogError("ShowPlayers error,RankingDetailItem is null ");
        }
    }

    public bool IsSelectRank(ushort rank) {
        return m_CurrentSelectedRank == rank;
    }

    /// <summary>
    /// Returns the page size of the current type's prefab group, or 0 when the map is not built yet
    /// or the type has no group.
    /// </summary>
    public byte GetPageSize() {
        byte curPageSize = 0;
        DetailPrefabGroup group = null;
        if (s_DetailPrefabsDic != null && s_DetailPrefabsDic.TryGetValue(m_nTypeId, out group)) {
            curPageSize = group.PageSize;
        }
        return curPageSize;
    }

    #endregion

    #region show

    /// <summary>
    /// Coroutine body for ShowPlayerCoroutine. It shows the model loading indicator, takes a model
    /// position slot, steps ShowPlayersAsync once per frame, then hides the indicator. If
    /// ClearModelDatas stops it early, the indicator stays in whatever state ClearModelDatas left
    /// it.
    /// </summary>
    private IEnumerator ShowNewPlayer(ushort level) {
        CRankingDataInfo dataInfo = RankingData.GetRankingDataInfo(level);

        if (m_ModelLoading != null) {
            m_ModelLoading.SetActive(true);
        }
        m_PlayerPosition = ObjectPositionData.RegistModelPosition();

        IEnumerator itor = ShowPlayersAsync(level, dataInfo);
        // The nested iterator is stepped by hand, one frame per step. Whatever it yields is
        // discarded and becomes a plain one-frame wait.
        while (itor.MoveNext()) {
            yield return null;
        }

        if (m_ModelLoading != null) {
            m_ModelLoading.SetActive(false);
        }
    }

    /// <summary>
    /// Builds a model for every person in the entry, then sets up the display by count. With 1
    /// person the model sits in the girl slot and gets the room style and camera. With 2 people the
    /// pair gets world style, matched couple animations, a camera on the girl model, and possibly
    /// an outfit effect. Any other count creates the models but sets up no camera.
    /// </summary>
    private IEnumerator ShowPlayersAsync(ushort level, CRankingDataInfo dataInfo) {
        if (dataInfo != null && dataInfo.PersonInfos != null) {
            IEnumerator itor = null;
            int count = dataInfo.PersonInfos.Count;
            for (int i = 0; i < count; ++i) {
                itor = CreatePlayerModel(dataInfo, i, (count == 1));
                while (itor.MoveNext()) {
                    yield return null;
                }
            }

            if (m_GirlPlayer != null) {
                // Built before any further loading, so it wraps the girl model as it is at this
                // point.
                AllPlayBase tempAllBase = new AllPlayBase(m_GirlPlayer, null);
                if (count == 1) {
                    itor = AnimationLoader.LoadRoomSceneAnimation();
                    while (itor.MoveNext()) {
                        yield return null;
                    }

                    if (m_GirlPlayer != null) {
                        m_GirlPlayer.CreateUIRoleCamera(m_ShowRectTL.position, m_ShowRectBR.position, m_ShowCamera);
                        m_ScrutinizeControl.TargetPlayer = tempAllBase;
                        m_GirlPlayer.CurrentStyle = PlayerStyleType.Room;
                    }
                } else if (count == 2 ) {
                    // 两个Player创建之后，寻找对应的动作
                    CoupleAni ta = new CoupleAni();

                    // 1 神装动作
                    CoupleClothInfo newInfo = CoupleClothData.GetCoupleClothInfo(m_BoyPlayer, m_GirlPlayer);
                    // A matched couple outfit supplies one fixed action pair. Without one,
                    // CoupleAni supplies generic lists for each side.
                    if (newInfo != null) {
                        if (m_BoyAniList == null) {
                            m_BoyAniList = new List<string>();
                        } else {
                            m_BoyAniList.Clear();
                        }

                        if (m_GirlAniList == null) {
                            m_GirlAniList = new List<string>();
                        } else {
                            m_GirlAniList.Clear();
                        }
                        m_BoyAniList.Add(newInfo.MaleActionName);
                        m_GirlAniList.Add(newInfo.FemaleActionName);
                    } else {
                        m_BoyAniList = ta.GetListCoupleAni(true, true, m_BoyPlayer, m_GirlPlayer);
                        m_GirlAniList = ta.GetListCoupleAni(true, false, m_GirlPlayer, m_BoyPlayer);
                    }



                    // Both lists must have the same length, because PlayCouplesAinmation uses one
                    // random index into both of them.
                    if (m_BoyPlayer != null && m_GirlPlayer != null && m_BoyAniList.Count == m_GirlAniList.Count) {
                        m_GirlPlayer.CurrentStyle = PlayerStyleType.World;
                        m_BoyPlayer.CurrentStyle = PlayerStyleType.World;
                        // Moves the boy model onto the UI player layer so the UI camera created on
                        // the girl model can render it.
                        m_BoyPlayer.ChangeCurrentLayer(GameLayer.Player_UI, GameLayer.NONE);

                        itor = PrepareCouplesAnimation();
                        while (itor.MoveNext()) {
                            yield return null;
                        }

                        if (m_GirlPlayer != null) {
                            m_GirlPlayer.CreateUIRoleCamera(m_ShowRectTL.position, m_ShowRectBR.position, m_ShowCamera);
                            m_ScrutinizeControl.TargetPlayer = tempAllBase;
                        }
                    }

                    if (newInfo != null) {
                        // Drops any earlier effect and waits one frame before loading the outfit's
                        // effect.
                        ReleaseEffect();
                        yield return null;
                        if (!string.IsNullOrEmpty(newInfo.EffectName)) {
                            itor = EffectLoader.LoadEffectSync(newInfo.EffectName);
                            while (itor.MoveNext()) {
                                yield return null;
                            }
                            m_EffectObj = EffectLoader.GetEffectSource(newInfo.EffectName);
                            if (m_EffectObj != null) {
                                m_EffectObj = Object.Instantiate(m_EffectObj) as GameObject;
                                m_EffectObj.SetLayer(GameLayer.Player_UI);
                                // The effect copy is parented to the boy model, so it follows him
                                // and is destroyed along with him.
                                m_EffectObj.transform.SetParents(m_BoyPlayer.cachedTransform);
                                UIUtils.SetActive(m_EffectObj, false);
                                // Turning the object off and then on again forces its enable
                                // callbacks to run after it has been reparented.
                                UIUtils.SetActive(m_EffectObj, true);
                            }
                        }
                    }
                }
            }
        } else {
            Debug.LogError("There is no PersonInfo for No." + level);
        }
    }

    #endregion

    #region create

    /// <summary>
    /// Builds the logic object of a local-server ranking model from the item and gene packets
    /// carried in the entry.
    /// </summary>
    private PlayerBase CreatePlayerLogic(CRankingPlayerInfo info, Sex_Type sexType) {
        PlayerBase resultPlayerBase = null;
        if (info != null) {
            resultPlayerBase = PlayerManager.CreateLogic(new BriefAttr() {
                m_nRoleID = info.RoleId,
                m_strRoleName = UIRankingDetailControl.s_RoleNamePrefix + sexType,
                m_bIsBoy = info.Sex == 1,
                m_nSkinColor = info.Skin,
                m_bIsVIP = info.IsVIP,
                m_nVIPLevel = info.VIPLevel,
                m_nTransformId = info.TransformId
            }, true, info.ItemPacket, info.GenePacket);
        }
        return resultPlayerBase;
    }

    /// <summary>
    /// Builds the logic object of a global-board model from the entry's item JSON instead of its
    /// packets.
    /// </summary>
    private PlayerBase CreateGlobalPlayerLogic(CRankingPlayerInfo info, Sex_Type sexType) {
        PlayerBase resultPlayerBase = null;
        if (info != null) {
            resultPlayerBase = PlayerManager.CreateLogic(new BriefAttr() {
                m_nRoleID = info.RoleId,
                m_strRoleName = s_RoleNamePrefix + sexType,
                m_bIsBoy = info.Sex == 1,
                m_nSkinColor = info.Skin,
                m_bIsVIP = info.IsVIP,
                m_nVIPLevel = info.VIPLevel,
                m_nTransformId = info.TransformId,
            }, true, info.ItemJson);
        }
        return resultPlayerBase;
    }

    /// <summary>
    /// Starts from the person's own Sex value. When the entry has a SmallRoleId, the member with
    /// that id is treated as Female and every other member as Male, whatever their real sex. For
    /// example, with SmallRoleId 1002 and members 1001 and 1002, 1001 becomes Male and 1002 becomes
    /// Female.
    /// </summary>
    private Sex_Type GetSexType(CRankingDataInfo dataInfo, CRankingPlayerInfo info) {
        Sex_Type resultSexType = (Sex_Type)info.Sex;
        if (dataInfo.SmallRoleId != 0) {
            if (info.RoleId == dataInfo.SmallRoleId) {
                resultSexType = Sex_Type.Female;
            } else {
                resultSexType = Sex_Type.Male;
            }
        }
        return resultSexType;
    }

    /// <summary>
    /// Creates the model for PersonInfos[index] and stores it in a slot. A single model always goes
    /// to the girl slot. In pairs, Female goes to the girl slot and everything else to the boy
    /// slot, so two members of the same assigned sex write to the same slot. It then builds the
    /// physics one frame per step and asks ChildManager to create the model's child. The child
    /// reply arrives in CreatModelByAttr.
    /// </summary>
    private IEnumerator CreatePlayerModel(CRankingDataInfo dataInfo, int index, bool isSingle) {
        if (dataInfo != null && dataInfo.PersonInfos != null && dataInfo.PersonInfos.Count > index) {
            CRankingPlayerInfo info = dataInfo.PersonInfos[index];
            Sex_Type sexType = GetSexType(dataInfo, info);
            // The global flag in RankingData decides how the model is built.
            PlayerBase player = RankingData.IsGlobalRanking ?
                                CreateGlobalPlayerLogic(info, sexType) : 
                                CreatePlayerLogic(info, sexType);

            if (player != null) {
                player.cachedTransform.position = m_PlayerPosition;
                if (isSingle || sexType == Sex_Type.Female) {
                    m_GirlPlayer = player;
                    m_GirlPlayerId = (info == null ? 0 : info.RoleId);
                } else {
                    m_BoyPlayer = player;
                    m_BoyPlayerId = (info == null ? 0 : info.RoleId);
                }

                IEnumerator itor = player.CreatePhysics(false);
                while (itor.MoveNext()) {
                    yield return null;
                }

                ChildManager.CreatNewChild(player);
            } else {
                Debug.LogError("NewPlayer create failed.");
            }
        } else {
            Debug.LogError("Function CreatePlayerModel's parameter 'info' is null.");
        }

        yield break;
    }

    /// <summary>
    /// Prepares the boy's animation list, then the girl's, each on its own world style object, and
    /// then starts one pair. Either style may be missing; that side is only logged and is skipped.
    /// </summary>
    private IEnumerator PrepareCouplesAnimation() {
        if (m_BoyPlayer != null && m_GirlPlayer != null) {
            IEnumerator itor = null;
            PlayerWorldStyle boyStyle = m_BoyPlayer.RoleStyle as PlayerWorldStyle;
            if (boyStyle != null) {
                itor = boyStyle.PrepareCoupleAnimation(true, gameObject, m_BoyAniList);
                while (itor.MoveNext()) {
                    yield return null;
                }
            } else {
                Debug.LogWarning("Boy PlayerWorldStyle can not be null.");
            }

            PlayerWorldStyle girlStyle = m_GirlPlayer.RoleStyle as PlayerWorldStyle;
            if (girlStyle != null) {
                itor = girlStyle.PrepareCoupleAnimation(false, gameObject, m_GirlAniList);
                while (itor.MoveNext()) {
                    yield return null;
                }
            } else {
                Debug.LogWarning("Girl PlayerWorldStyle can not be null.");
            }

            PlayCouplesAinmation();
        } else {
            Debug.LogError("girl or boy player object is null.");
        }
    }

    /// <summary>
    /// Picks one random index, for example 1 of 0..2 when there are 3 entries, and plays that index
    /// on both models so the paired actions stay in step. Empty names are skipped.
    /// </summary>
    private void PlayCouplesAinmation() {
        if (m_GirlAniList != null) {
            int aniCount = m_GirlAniList.Count;
            if (aniCount > 0) {
                int index = Random.Range(0, aniCount);
                string boyName = m_BoyAniList[index];
                if (!string.IsNullOrEmpty(boyName)) {
                    PlayerWorldStyle boyStyle = m_BoyPlayer.RoleStyle as PlayerWorldStyle;
                    if (boyStyle != null) {
                        boyStyle.PlaySingleAnimation(boyName);
                    }
                }

                string girlName = m_GirlAniList[index];
                if (!string.IsNullOrEmpty(girlName)) {
                    PlayerWorldStyle girlStyle = m_GirlPlayer.RoleStyle as PlayerWorldStyle;
                    if (girlStyle != null) {
                        girlStyle.PlaySingleAnimation(girlName);
                    }
                }
            }
        } else {
            Debug.LogError("There is no couples animation list.");
        }
    }

    /// <summary>
    /// Resets the countdown to 2 seconds and arms Update, which then replays a random couple pair.
    /// </summary>
    private void PlayAinmationEvent(AnimationEvent aEvent) {
        m_CoupleAniInterval = 2f;
        m_bStartWatch = true;
    }

    /// <summary>
    /// Configures the grid from the current type's prefab group and instantiates that group's
    /// column title row under m_DetailPanel. The row copies the prefab's position as its local
    /// position, along with the prefab's scale. Nothing happens when the type has no group.
    /// </summary>
    private void AttachPrefabs() {
        if (s_DetailPrefabsDic != null) {
            DetailPrefabGroup group = null;
            if (s_DetailPrefabsDic.TryGetValue(m_nTypeId, out group)) {
                m_DetailGrid.DetailItemPrefab = group.ItemPrefab;
                m_DetailGrid.PageSize = group.PageSize;
                m_DetailGrid.ItemOffset = group.ItemOffset;
                m_DetailGrid.TypeId = group.TypeId ;

                if (group.ColTitlePrefab != null) {
                    GameObject titleObj = (GameObject)Instantiate(group.ColTitlePrefab);
                    m_DetailColNames = titleObj.transform;
                    titleObj.SetActive(true);
                    m_DetailColNames.parent = m_DetailPanel;
                    m_DetailColNames.localPosition = group.ColTitlePrefab.transform.position;
                    m_DetailColNames.localScale = group.ColTitlePrefab.transform.localScale;
                    //外部调用DetailPrefab加载，再剑协字体
                    GlobalFunc.SetFont(titleObj);
                }
            }
        }
    }

    /// <summary>
    /// Destroys the title row instance created by AttachPrefabs. The field itself keeps its
    /// reference.
    /// </summary>
    private void DetachPrefabs() {
        if (m_DetailColNames != null) {
            Destroy(m_DetailColNames.gameObject);
        }
    }

    /// <summary>
    /// Writes names into the UILabels of the title row's children in order. Only as many as
    /// min(names, children) are set, so with 5 names and 4 children the fifth name is ignored.
    /// Children without a UILabel are skipped.
    /// </summary>
    private void InitColNames(List<string> names) {
        if (names != null) {
            if(m_DetailColNames != null) {
                int count = names.Count < m_DetailColNames.childCount ? names.Count : m_DetailColNames.childCount;

                UILabel curLabel = null;
                for (int i = 0; i < count; i++) {
                    curLabel = m_DetailColNames.GetChild(i).GetComponent<UILabel>();
                    if (curLabel != null) {
                        curLabel.text = names[i];
                    }
                }
            }
        } else {
            Debug.LogError("Function InitColNames's parameter is null.");
        }
    }

    #endregion

    #region Buttons

    /// <summary>
    /// 本周排行榜按钮
    /// </summary>
    private void OnClickCurWeek() {
        // Reselecting the active period does nothing. A change clears the models, marks the type
        // change for the reselect guard, asks for a default model, and requests page 0.
        if (m_CurrentDetailType != ERankingDetailType.CurrentWeek) {
            ClearModelDatas();
            m_IsChangeCurType = true;
            m_CurrentDetailType = ERankingDetailType.CurrentWeek;

            m_NeedShowDefaultModel = true;
            RequestRankingDetailDatas(0);
        }
    }

    /// <summary>
    /// 上周排行榜按钮
    /// </summary>
    private void OnClickLastWeek() {
        // Same steps as OnClickCurWeek, for the LastWeek period.
        if (m_CurrentDetailType != ERankingDetailType.LastWeek) {
            ClearModelDatas();
            m_IsChangeCurType = true;
            m_CurrentDetailType = ERankingDetailType.LastWeek;

            m_NeedShowDefaultModel = true;
            RequestRankingDetailDatas(0);
        }
    }

    private void OnClickActive() {
        // Same steps as OnClickCurWeek, for the Active period.
        if (m_CurrentDetailType != ERankingDetailType.Active) {
            ClearModelDatas();
            m_IsChangeCurType = true;
            m_CurrentDetailType = ERankingDetailType.Active;

            m_NeedShowDefaultModel = true;
            RequestRankingDetailDatas(0);
        }
    }

    /// <summary>
    /// 关闭详细界面
    /// </summary>
    private void OnClickClose() {

        // Stops child creation for both models before ClearDatas destroys them.
        ChildManager.StopChildCreat(m_BoyPlayer);
        ChildManager.StopChildCreat(m_GirlPlayer);

        gameObject.SetActive(false);
        // 清除静态数据
        ClearDatas();

        if (m_RankingCtrl != null) {
            //让父类重新显示
            m_RankingCtrl.ShowDetail(false);
            // After the detail view closes, the parent list is shown again and its current page is
            // requested again.
            m_RankingCtrl.RerequestCurrentPage();
        }
    }

    private void OnClickInfoCard() {
        // Opens the info card for the first person in the selected entry, looked up again in
        // RankingData by rank.
        if (m_CurrentSelectedRankItem != null && m_CurrentSelectedRankItem.CurDataInfo != null) {
            CRankingDataInfo dataInfo = RankingData.GetRankingDataInfo(m_CurrentSelectedRankItem.CurDataInfo.Rank);
            if (dataInfo != null && dataInfo.PersonInfos.Count>0)
            {
                MainLogic.RequestViewInfocard(dataInfo.PersonInfos[0].RoleId);
            }
        }
    }

    #endregion

    #region 请求回调方法
    

    /// <summary>
    /// 请求排行榜详细数据回执
    /// </summary>
    private void OnGetRankingDatasSuc(GameMsgBase msg) {
        // Stores the page in RankingData, shows the no-data tip when the page is empty, and fills
        // the grid only when rows exist. m_NeedShowDefaultModel is cleared after the first reply,
        // even an empty one, so later pages do not replace the user's selection.
        GameMsg_S2C_GetRankingDatasSuc rankingDatas = msg as GameMsg_S2C_GetRankingDatasSuc;
        if (rankingDatas != null) {
            RankingData.Serialize(rankingDatas.RankingDatas);
            bool dataExist = rankingDatas.RankingDatas != null && rankingDatas.RankingDatas.Count > 0;
            UIUtils.SetActive(m_Tip, !dataExist);
            // 显示详细数据
            if (m_DetailGrid != null) {
                m_DetailGrid.gameObject.SetActive(dataExist);
                if (dataExist) {
                    m_DetailGrid.RefreshDetailRankingInfos(rankingDatas.RankingDatas, rankingDatas.Total, rankingDatas.CurrentPage, m_NeedShowDefaultModel);
                }
                m_NeedShowDefaultModel = false;
            }

            ShowMyRank(rankingDatas.MyRanking);            
            m_RankLoading.SetActive(false);
        }
    }
    
    /// <summary>
    /// Global-board version of OnGetRankingDatasSuc. It reads the page, totals and the user's own
    /// rank from RankingData, which the global request is expected to have filled before this is
    /// called.
    /// </summary>
    public void OnGetGlobalRankingData() {
        bool dataExist = (RankingData.GlobalRankingDataList != null && RankingData.GlobalRankingDataList.Count > 0);
        UIUtils.SetActive(m_Tip, !dataExist);
        // 显示详细数据
        if (m_DetailGrid != null) {
            UIUtils.SetActive(m_DetailGrid, dataExist);
            if (dataExist) {
                Debug.Log("UIRankingDetailControl_OnGetGlobalRankingData_list.Count: " + RankingData.GlobalRankingDataList.Count);
                Debug.Log("UIRankingDetailControl_OnGetGlobalRankingData_RankingData.GlobalTotal: " + RankingData.GlobalTotal);
                Debug.Log("UIRankingDetailControl_OnGetGlobalRankingData_RankingData.GlobalPage: " + RankingData.GlobalPage);
                Debug.Log("UIRankingDetailControl_OnGetGlobalRankingData_m_NeedShowDefaultModel: " + m_NeedShowDefaultModel);
                m_DetailGrid.RefreshGlobalDetailRankingInfos(RankingData.GlobalRankingDataList, RankingData.GlobalTotal, RankingData.GlobalPage, m_NeedShowDefaultModel);
            }
            m_NeedShowDefaultModel = false;
        }

        ShowMyRank(RankingData.GlobalMyRanking);
        UIUtils.SetActive(m_RankLoading, false);
    }

    /// <summary>
    /// A rank of 0 shows the out-of-ranking tip text; a rank such as 5 shows "NO.5".
    /// </summary>
    private void ShowMyRank(ushort myRank) {
        if (myRank > 0) {
            m_MyRankingLabel.text = "NO." + myRank;
        } else {
            m_MyRankingLabel.text = SystemTips.GetTipsContent("Ranking_OutOfRanking");
        }
    }
    #endregion

    /// <summary>
    /// 清除数据方法
    /// </summary>
    private void ReleaseEffect() {
        if (!string.IsNullOrEmpty(m_EffectName)) {
            EffectLoader.ReleaseEffect(m_EffectName);
            m_EffectName = null;
        }
        if (m_EffectObj != null) {
            GameObject.Destroy(m_EffectObj);
        }
        m_EffectObj = null;
    }

    /// <summary>
    /// 清除数据方法
    /// </summary>
    public void ClearDatas() {
        m_NeedShowDefaultModel = false;
        m_CurrentSelectedRank = 0;
        m_RankLoading.SetActive(true);
        m_ModelLoading.SetActive(true);
        ReleaseEffect();

        DetachPrefabs(); // 取消加载DetailPrefab

        m_CurrentSelectedRankItem = null;

        m_RankingRules.ReleaseIcon();
        m_NewRankingRules.ReleaseIcon();
        ClearModelDatas();
    }

    /// <summary>
    /// Stops the model coroutine before destroying anything so a half-finished build cannot touch
    /// destroyed players. It then disarms the animation countdown, returns the position slot, and
    /// destroys both models with their UI cameras. Both id fields are zeroed even when a slot was
    /// already empty.
    /// </summary>
    private void ClearModelDatas() {
        ShowPlayerCoroutine.StopCoroutine();
        m_bStartWatch = false;
        m_PlayerPosition = ObjectPositionData.UnRegistModelPosition(m_PlayerPosition);
        if (m_GirlPlayer != null) {
            PlayerBase temPlayerBase = m_GirlPlayer;
            temPlayerBase.DestroyUIRoleCamera();
            temPlayerBase.DestroyPlayerImmediate();
            m_GirlPlayer = null;
        }
        m_GirlPlayerId = 0;
        if (m_BoyPlayer != null) {
            PlayerBase temPlayerBase = m_BoyPlayer;
            temPlayerBase.DestroyUIRoleCamera();
            temPlayerBase.DestroyPlayerImmediate();
            m_BoyPlayer = null;
        }
        m_BoyPlayerId = 0;
    }

    /// <summary>
    /// 打开规则界面
    /// </summary>
    private void OnClickOpenRules() {
        NetworkMgr.SendMsg(new GameMsg_C2S_GetRankingRewardInfo() { TypeId = m_nTypeId });
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_C2S_GetRankingRewardInfo);
    }

    private void OpenRulesWnd() {
        // Type ids 5, 6 and 7 use m_RankingRules, and every other id uses m_NewRankingRules.
        // ShowRules makes sure only the chosen panel is active.
        bool isalert = m_nTypeId == 5 || m_nTypeId == 7 || m_nTypeId == 6;
        ShowRules(isalert);
        if (isalert) {
            m_RankingRules.InitRulesWnd();
        } else {
            m_NewRankingRules.InitRulesWnd();
        }
    }

    #region 网络回复

    /// <summary>
    /// 请求排行榜奖励回执
    /// </summary>
    /// <param name="msg">包</param>
    private void OnGetRewardInfoSuc(GameMsgBase msg) {
        OpenRulesWnd();
    }

    /// <summary>
    /// 创建孩子函数
    /// </summary>
    /// <param name="Msg"></param>
    private void CreatModelByAttr(GameMsgBase Msg) {
        GameMsg_S2C_GetChildByParentIDRes msg = Msg as GameMsg_S2C_GetChildByParentIDRes;

        if (msg != null && msg.m_GetChildInfo != null && msg.m_GetChildInfo.BringOutID != 0) {

            uint bringOutId = (msg.m_GetChildInfo == null ? 0 : msg.m_GetChildInfo.BringOutID);
            if (bringOutId > 0) {
                bool isGirl = false;
                PlayerBase player = null;
                if (bringOutId == m_BoyPlayerId) {
                    player = m_BoyPlayer;
                } else if (bringOutId == m_GirlPlayerId) {
                    player = m_GirlPlayer;
                    isGirl = true;
                }

                if (player != null) {
                    ChildManager.CreatChildByMsg(msg.m_GetChildInfo, player, 
                        GameLayer.Player_UI, ChildStageState.Normal, false, isGirl);
                }

            } else {
                Debug.LogError("UIRankingDetailControl.CreatModelByAttr bringOutId should larger than 0");
            }
        }
    }

    #endregion


    /// <summary>
    /// Always leaves exactly one of the two rules panels active.
    /// </summary>
    public void ShowRules(bool isActive) {
        m_RankingRules.gameObject.SetActive(isActive);
        m_NewRankingRules.gameObject.SetActive(!isActive);
    }

    /// <summary>
    /// Hides both models' UI cameras while the info card is shown and restores them when it closes.
    /// Models without a camera are skipped.
    /// </summary>
    private void OnShowInfoCard(bool showOrNot) {
        if(m_BoyPlayer != null && m_BoyPlayer.UIRoleCamera != null) {
            m_BoyPlayer.UIRoleCamera.gameObject.SetActive(!showOrNot);
        }

        if (m_GirlPlayer != null && m_GirlPlayer.UIRoleCamera != null) {
            m_GirlPlayer.UIRoleCamera.gameObject.SetActive(!showOrNot);
        }
    }

    /// <summary>
    /// Hides the info card button for types 3 and 4. For other types, it shows the button unless
    /// the first person in the selected entry is the local player.
    /// </summary>
    private void RefreshInfoCardBtn() {
        if (m_InfoCardBtn != null) {
            //协会没有总战力
            if (m_nTypeId == 3 || m_nTypeId == 4) {
                m_InfoCardBtn.SetActive(false);
            } else {
                if (m_CurrentSelectedRankItem != null && m_CurrentSelectedRankItem.CurDataInfo != null) {
                    List<CRankingPlayerInfo> infoList = m_CurrentSelectedRankItem.CurDataInfo.PersonInfos;
                    if (infoList != null && infoList.Count > 0) {
                        CRankingPlayerInfo info = infoList[0];
                        if (info != null) {
                            m_InfoCardBtn.SetActive(!CommonLogicData.IsMainPlayer(info.RoleId));
                        } else {
                            Debug.LogError("UIRankingDetailControl.RefreshInfoCardBtn info= can not null");
                        }
                    } else {
                        Debug.LogError("UIRankingDetailControl.RefreshInfoCardBtn infoList can not empty");
                    }
                } else {
                    Debug.LogError("UIRankingDetailControl.RefreshInfoCardBtn m_CurrentSelectedRankItem.CurDataInfo can not null");
                }
            }
        }
    }


    #region 基类方法

    // 设定好相关Prefab数据
    private void Awake() {
        // Builds the map only when the title and item prefab lists match m_TypeIds in length. A
        // duplicate type id makes Dictionary.Add throw.
        if (s_DetailPrefabsDic == null) {
            s_DetailPrefabsDic = new Dictionary<byte, DetailPrefabGroup>();
            int count = m_TypeIds.Count;
            if (count == m_ColTitlePrefabs.Count && count == m_ItemPrefabs.Count) {
                for (int index = 0; index < count; index++) {
                    s_DetailPrefabsDic.Add(m_TypeIds[index], new DetailPrefabGroup { 
                        TypeId = m_TypeIds[index],
                        ColTitlePrefab = m_ColTitlePrefabs[index],
                        ItemPrefab = m_ItemPrefabs[index],
                        ItemOffset = m_ItemOffsets[index] , 
                        PageSize = m_PageSizes[index]
                    });
                }
            }
        }
    }

    /// <summary>
    /// Registers the handlers for the page reply, the reward info reply and the child reply.
    /// </summary>
    private void Start() {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetRankingDatasSuc , OnGetRankingDatasSuc);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetRankingRewardInfoSuc, OnGetRewardInfoSuc);
        // 创建孩子的Player
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetChildByParentIDRes, CreatModelByAttr);
    }

    // Update is called once per frame
    private void Update() {
        // Counts down only while m_bStartWatch is set. When the interval drops below 0, the watch
        // is disarmed before another random pair is played.
        if (m_bStartWatch) {
            m_CoupleAniInterval -= Time.deltaTime;
            if (m_CoupleAniInterval < 0f) {
                m_bStartWatch = false;
                PlayCouplesAinmation();
            }
        }
    }
    #endregion
}

#endregion
