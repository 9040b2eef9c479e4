/*
 * Shows the local player, and the partner when there is one, as models in a personal display
 * panel, rendered through a UI role camera that frames them. ShowPlayer(true) resets state and
 * reserves a model position. It then either asks the server for the partner's person info or
 * starts ShowPlayers at once with a new PersonInfo. The reply handler starts ShowPlayers for a
 * matching partner. ShowPlayers builds the models, prepares paired couple animations and an
 * optional effect, creates the body camera, then clears m_bCreating, which RevertPlayer and
 * TakeOffPlayer wait on. An animation-event callback arms a 2-second timer in Update that plays a
 * random animation pair, and ShowPlayer(false) tears everything down through ClearData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Network.Couple;
using LoveDance.Client.Network.Wedding;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.CoupleCloth;
using LoveDance.Client.Logic.Couple;
using LoveDance.Client.Logic.ObjectPosition;
using LoveDance.Client.Data.CoupleCloth;
using LoveDance.Client.Common.Messengers;

/// <summary>
/// 个人展示面板上显示情侣形象的功能类（包括情侣全身和面部形象）
/// </summary>
public class PersonalBoard_ShowControl : NetMonoBehaviour
{
    /// <summary>
    /// Top-left corner of the full-body view; with m_TransPlayerBR it is handed to
    /// CreateUIRoleCamera and to the non-wedding branch of RefreshCameraPos.
    /// </summary>
    [SerializeField]
    private Transform m_TransPlayerTL;               // 全身上左顶点

    [SerializeField]
    private Transform m_TransPlayerBR;               // 全身右下顶点

    /// <summary>
    /// Receives the same AllPlayBase as m_WeddingScrutinizeControlPly in CreateBodyCamera, and both
    /// are set back to null in DestoryBodyCamera.
    /// </summary>
    [SerializeField]
    private PlayerScrutinizeControl m_ScrutinizeControlPlayer;           // 玩家缩放控制

    /// <summary>
    /// Reference camera passed into every create and update call for the role camera.
    /// </summary>
    [SerializeField]
    private Camera m_Camera;

    /// <summary>
    /// Toggled only by ShowLoading, which tolerates it being null.
    /// </summary>
    [SerializeField]
    private UISprite m_SpriteLoading;

    /// <summary>
    /// Used instead of the normal corners when RefreshCameraPos is called with isWeddingInfo true.
    /// </summary>
    [SerializeField]
    private Transform m_WeddingTransPlayerTL;               // 婚礼信息展示情侣全身上左顶点

    [SerializeField]
    private Transform m_WeddingTransPlayerBR;               // 婚礼信息展示情侣全身右下顶点

    [SerializeField]
    private PlayerScrutinizeControl m_WeddingScrutinizeControlPly;           // 婚礼信息展示情侣缩放控制

    /// <summary>
    /// None means no view has been chosen yet, and ShowPlayers turns it into Body. Face is only
    /// read by ShowLoading, where it hides the loading sprite.
    /// </summary>
    private enum ShowType : byte
    {
        None,
        Body,          // 全身
        Face           // 面部           
    }

    private ShowType m_eShowType = ShowType.None;

    /// <summary>
    /// Set by ShowPlayer(true) and cleared by ClearData; ShowAllBody does nothing while it is
    /// false.
    /// </summary>
    private bool m_bInitAvatar = false;

    /// <summary>
    /// True from ShowPlayer(true) until ShowPlayers finishes. RevertPlayer and TakeOffPlayer wait
    /// on it, and ShowLoading shows the sprite while it is set.
    /// </summary>
    private bool m_bCreating = false;

    /// <summary>
    /// Gates OnGetPersonInfoResult and CreateBodyCamera, so work that finishes after the panel is
    /// hidden creates nothing.
    /// </summary>
    private bool m_bNeedToShow = false;

    /// <summary>
    /// Set once the body camera exists. PlayCoupleBodyAnimation and PlayAinmationEvent act only
    /// while it is true, and ShowAllBody skips RevertPlayer when it is already true.
    /// </summary>
    private bool m_bShowBody = false;                // 正在显示情侣全身

    /// <summary>
    /// Face pose names, picked by resolved sex in PrepareFaceAnimation and released in
    /// ClearAnimation.
    /// </summary>
    private string m_strBoyFaceAniName = "R_POSE01"; // 男情侣面部动作名字

    private string m_strGirlFaceAniName = "L_POSE01";       // 女情侣面部动作名字

    /// <summary>
    /// Lets ShowPlayers skip rebuilding the main model; only ClearData resets it, when it destroys
    /// that model.
    /// </summary>
    private bool m_bCreateMainPlayer = false;

    /// <summary>
    /// Reserved in ShowPlayer(true) and handed back in ClearData; both models are placed here.
    /// </summary>
    private Vector3 m_VecPlayerPosition = ObjectPositionData.DefaultPositon;

    private PlayerBase m_MainPlayer;

    private PlayerBase m_CouplePlayer;

    /// <summary>
    /// Countdown in seconds for Update; reset to 2 whenever the timer is armed, fires, is cleared
    /// or is disarmed.
    /// </summary>
    private float m_nInterval = 2.0f;  // 2秒

    private bool m_bStartPlayBodyAni = false;

    /// <summary>
    /// Parallel to m_ListCoupleAniName: the same index holds the main player's half and the
    /// partner's half of one paired animation.
    /// </summary>
    private List<string> m_ListPlayerAniName = new List<string>();

    private List<string> m_ListCoupleAniName = new List<string>();

    /// <summary>
    /// Minimum of the two list counts, so a random index below it is valid in both lists.
    /// </summary>
    private int m_nPlayerAniCount;

    /// <summary>
    /// Instantiated copy of the couple-cloth effect, parented under the main player; m_EffectName
    /// holds the loaded source name so it can be released.
    /// </summary>
    private GameObject m_EffectObj = null;

    private string m_EffectName = null;

    protected override void OnEnable()
    {
        base.OnEnable();
        // Added here and removed in OnDisable, so the handlers only run while the panel is
        // enabled.
        Messenger<bool>.AddListener("WEDDINGRING_PREVIEW_EVT", OnHandlePlayer);
        Messenger<PlayerBase>.AddListener("ON_PLAYER_REFRESH_TRANSFORM_ID", OnPlayerRefreshTransformID);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        Messenger<bool>.RemoveListener("WEDDINGRING_PREVIEW_EVT", OnHandlePlayer);
        Messenger<PlayerBase>.RemoveListener("ON_PLAYER_REFRESH_TRANSFORM_ID", OnPlayerRefreshTransformID);
    }

    /// <summary>
    /// 情侣展示板飘控制器（包括全身和脸）
    /// </summary>
    /// <param name="show"></param>
    public void ShowPlayer(bool show)
    {
        // Set before anything else so a reply that arrives after the panel is hidden is dropped.
        m_bNeedToShow = show;

        if (show)
        {
            // 初始化
            m_bInitAvatar = true;
            // m_bCreating stays true until ShowPlayers ends, which holds back any view coroutine
            // started in the meantime.
            m_bCreating = true;
            m_eShowType = ShowType.None;

            // With m_bCreating true and the type None, this shows the loading sprite.
            ShowLoading();

            m_VecPlayerPosition = ObjectPositionData.RegistModelPosition();

            // With a partner, creation waits for the server reply. Otherwise ShowPlayers runs now,
            // and it creates the partner only if the info's m_nRoleId is non-zero.
            if (CoupleData.m_HasCouple && CoupleData.m_MyCoupleInfo != null)
            {
                GameMsg_C2S_GetPersonInfo getPersonInfo = new GameMsg_C2S_GetPersonInfo();
                getPersonInfo.m_RoleID = CoupleData.m_MyCoupleInfo.m_CoupleRoleId;
                NetworkMgr.SendMsg(getPersonInfo);
            }
            else
            {
                PersonInfo personInfo = new PersonInfo();
                // Started by name so that StopCoroutine("ShowPlayers") in ClearData can stop it.
                StartCoroutine("ShowPlayers", personInfo);
            }
        }
        else
        {
            // Pending view changes and child creation on both models are stopped before ClearData
            // destroys those models.
            StopCoroutine("TakeOffPlayer");
            StopCoroutine("RevertPlayer");
            ChildManager.StopChildCreat(m_CouplePlayer);
            ChildManager.StopChildCreat(m_MainPlayer);
            ClearData();
        }
    }

    /// <summary>
    /// 展示情侣全身
    /// </summary>
    public void ShowAllBody()
    {
        // Ignored until ShowPlayer(true) has run.
        if (m_bInitAvatar)
        {
            m_eShowType = ShowType.Body;

            ShowLoading();
            // Stopping both first leaves at most one view transition waiting on creation.
            StopCoroutine("TakeOffPlayer");
            StopCoroutine("RevertPlayer");

            // RevertPlayer waits for creation, restores hidden parts, then builds the body camera,
            // so it is skipped when the body is already shown.
            if (m_bShowBody == false)
            {
                StartCoroutine("RevertPlayer");
            }
        }
    }

    private void Start()
    {
        // Person-info replies go to OnGetPersonInfoResult, and child replies go to
        // CreatModelByAttr.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetPersonInfoResult, OnGetPersonInfoResult);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetChildByParentIDRes, CreatModelByAttr);
    }

    private void Update()
    {
        if (m_bStartPlayBodyAni)
        {
            // Example: armed at 2.0 at 60 fps, about 0.0167 is taken off per frame, so it fires
            // after roughly 120 frames. It then disarms until the next animation event re-arms it.
            m_nInterval -= Time.deltaTime;
            if (m_nInterval < 0f)
            {
                m_nInterval = 2.0f;
                m_bStartPlayBodyAni = false;
                PlayCoupleBodyAnimation(true);
            }
        }
    }

    /// <summary>
    /// 收到情侣信息后创建情侣模特
    /// </summary>
    /// <param name="msg"></param>
    private void OnGetPersonInfoResult(GameMsgBase msg)
    {
        if (m_bNeedToShow)
        {
            // The as-cast yields null for any other message type, which the check below rejects.
            GameMsg_S2C_GetPersonInfoResult personInfoResult = msg as GameMsg_S2C_GetPersonInfoResult;
            // Only a reply for the current partner's role id starts creation, so replies meant for
            // other requests are ignored. m_MyCoupleInfo is null when there is no partner.
            if (personInfoResult != null && CoupleData.m_MyCoupleInfo != null && personInfoResult.personInfo.m_nRoleId == CoupleData.m_MyCoupleInfo.m_CoupleRoleId)
            {
                StartCoroutine("ShowPlayers", personInfoResult.personInfo);
            }
        }
    }

    /// <summary>
    /// 根据宝宝信息创建宝宝模型
    /// </summary>
    /// <param name="msg"></param>
    private void CreatModelByAttr(GameMsgBase msg)
    {
        GameMsg_S2C_GetChildByParentIDRes childRes = msg as GameMsg_S2C_GetChildByParentIDRes;
        // Replies without child info, or with a BringOutID of zero, create nothing.
        if (childRes != null && childRes.m_GetChildInfo != null && childRes.m_GetChildInfo.BringOutID != 0)
        {
            uint bringOutId = childRes.m_GetChildInfo.BringOutID;

            bool isBoy = false;
            PlayerBase parent = null;
            // The parent is the model whose role matches BringOutID. If it matches neither the
            // main player nor the partner, no child is made.
            if (bringOutId == CommonLogicData.MainPlayerID)
            {
                parent = m_MainPlayer;
            }
            else if (bringOutId == CoupleData.CoupleRoleId)
            {
                parent = m_CouplePlayer;
            }

            if (parent != null)
            {
                if (parent.RoleAttr != null)
                {
                    isBoy = parent.RoleAttr.IsBoy;
                }

                // isMother is only set for married couples. When m_nSmallRoleId is 0 it follows
                // the parent's sex, so a girl parent gives true. Otherwise only the parent whose
                // id equals m_nSmallRoleId counts as the mother.
                bool isMother = false;
                if (CoupleData.m_MyCoupleInfo != null && CoupleData.m_MyCoupleInfo.m_HasMarried)
                {
                    if (CoupleData.m_MyCoupleInfo.m_nSmallRoleId == 0)
                    {
                        isMother = !isBoy;
                    }
                    else if (bringOutId == CoupleData.m_MyCoupleInfo.m_nSmallRoleId)
                    {
                        isMother = true;
                    }
                }

                // The child goes on the same UI layer as the models, so the role camera renders it
                // too.
                ChildManager.CreatChildByMsg(childRes.m_GetChildInfo, parent, GameLayer.Player_UI_Secnod, ChildStageState.None, false, isMother);
            }
        }
    }

    /// <summary>
    /// 创建全身展示相机
    /// </summary>
    private void CreateBodyCamera()
    {
        // Also reached from RevertPlayer, so the m_bNeedToShow check stops a camera being built
        // after hiding.
        if (m_bNeedToShow && m_MainPlayer != null)
        {
            // The camera is framed by the two corner transforms and renders Player_UI_Secnod, the
            // layer the models were moved to.
            m_MainPlayer.CreateUIRoleCamera(m_TransPlayerTL.position,
                                             m_TransPlayerBR.position,
                                             m_Camera,
                                             GameLayer.Player_UI_Secnod);

            Camera roleCamera = m_MainPlayer.UIRoleCamera.GetComponent<Camera>();
            roleCamera.farClipPlane = 20f;

            AllPlayBase allPlay = new AllPlayBase(m_MainPlayer, null);
            m_ScrutinizeControlPlayer.TargetPlayer = allPlay;
            m_WeddingScrutinizeControlPly.TargetPlayer = allPlay;

            // Must be set before PlayCoupleBodyAnimation, which does nothing while it is false.
            m_bShowBody = true;

            if (CoupleData.m_HasCouple)
            {
                PlayCoupleBodyAnimation(true);
            }
        }
    }

    /// <summary>
    /// 销毁全身展示相机
    /// </summary>
    private void DestoryBodyCamera()
    {
        if (m_MainPlayer != null)
        {
            m_MainPlayer.DestroyUIRoleCamera();
            m_ScrutinizeControlPlayer.TargetPlayer = null;
            m_WeddingScrutinizeControlPly.TargetPlayer = null;
        }

        if (m_CouplePlayer != null)
        {
            // The partner is parked at x = -15000 rather than destroyed; only ClearData destroys
            // it.
            m_CouplePlayer.transform.position = new Vector3(-15000f, 0f, 0f);
        }
    }

    /// <summary>
    /// 刷新情侣展示板的展示板（婚礼信息TAB）
    /// </summary>
    /// <param name="isWeddingInfo"></param>
    public void RefreshCameraPos(bool isWeddingInfo)
    {
        // Only moves an existing role camera between the normal and wedding frames; it does
        // nothing before the main model exists.
        if (m_MainPlayer != null)
        {
            if (isWeddingInfo)
            {
                m_MainPlayer.UpdateUIRoleCamera(m_WeddingTransPlayerTL.position,
                                                 m_WeddingTransPlayerBR.position,
                                                 m_Camera,
                                                 GameLayer.Player_UI_Secnod);
            }
            else
            {
                m_MainPlayer.UpdateUIRoleCamera(m_TransPlayerTL.position,
                                                 m_TransPlayerBR.position,
                                                 m_Camera,
                                                 GameLayer.Player_UI_Secnod);
            }
        }
    }

    /// <summary>
    /// 销毁面部展示相机
    /// </summary>
    private void DestoryFaceCamera()
    {
        if (m_MainPlayer != null)
        {
            m_MainPlayer.DestroyUICoupleFaceCamera();
        }
    }

    /// <summary>
    /// 清空情侣展示板的数据
    /// </summary>
    private void ClearData()
    {
        ReleaseEffect();

        m_bShowBody = false;

        m_bInitAvatar = false;

        m_bCreating = false;

        m_eShowType = ShowType.None;

        // m_bCreating is false by now, so this hides the sprite.
        ShowLoading();

        // Stops a creation that is still in progress; nested coroutines driven inside it stop with
        // it.
        StopCoroutine("ShowPlayers");

        m_nInterval = 2.0f;

        m_bStartPlayBodyAni = false;

        ClearAnimation();

        // Hands the reserved slot back and stores whatever position the call returns.
        m_VecPlayerPosition = ObjectPositionData.UnRegistModelPosition(m_VecPlayerPosition);

        if (m_MainPlayer != null)
        {
            m_MainPlayer.DestroyUIRoleCamera();
            m_MainPlayer.IsToShow = false;
            PlayerBase player = m_MainPlayer;
            // The field is cleared before the model is destroyed through the local copy.
            m_MainPlayer = null;
            player.CurrentStyle = PlayerStyleType.None;
            player.DestroyPlayerImmediate();
            // Reset only here, so the next ShowPlayers builds a fresh main model.
            m_bCreateMainPlayer = false;
        }

        if (m_CouplePlayer != null)
        {
            m_CouplePlayer.DestroyUIRoleCamera();
            m_CouplePlayer.IsToShow = false;
            PlayerBase player = m_CouplePlayer;
            m_CouplePlayer = null;
            player.DestroyPlayerImmediate();
            player.CurrentStyle = PlayerStyleType.None;
        }
    }

    private void ReleaseEffect()
    {
        // Released and nulled together, so a second call does nothing.
        if(!String.IsNullOrEmpty(m_EffectName))
        {
            EffectLoader.ReleaseEffect(m_EffectName, null);
            m_EffectName = null;
        }

        if(m_EffectObj != null)
        {
            Destroy(m_EffectObj);
        }

        m_EffectObj = null;
    }

    /// <summary>
    /// 清空动作配置：无需每次都重载动作文件
    /// </summary>
    private void ClearAnimation()
    {
        // Both face poses are released on every clear, whether or not they were prepared.
        AnimationLoader.ReleaseSingleAnimation(m_strBoyFaceAniName);
        AnimationLoader.ReleaseSingleAnimation(m_strGirlFaceAniName);

        ClearCoupleAnimation();
        m_nPlayerAniCount = 0;
    }

    private void ClearCoupleAnimation()
    {
        for (int i = 0; i < m_ListPlayerAniName.Count; i++)
        {
            AnimationLoader.ReleaseSingleAnimation(m_ListPlayerAniName[i]);
        }
        m_ListPlayerAniName.Clear();

        for (int i = 0; i < m_ListCoupleAniName.Count; i++)
        {
            AnimationLoader.ReleaseSingleAnimation(m_ListCoupleAniName[i]);
        }
        m_ListCoupleAniName.Clear();
    }

    /// <summary>
    /// 视角拉近面部显示者后再脱衣（面向男玩家）
    /// </summary>
    /// <returns></returns>
    private IEnumerator TakeOffPlayer()
    {
        // Waits for ShowPlayers, then drops the body camera and hides the hand, shoulder, wing and
        // hip parts on both models.
        while (m_bCreating)
        {
            yield return null; // 等待玩家创建完
        }

        DestoryBodyCamera();

        SetPlayerPartState(m_MainPlayer, false);

        SetPlayerPartState(m_CouplePlayer, false);
    }

    /// <summary>
    /// Null players are ignored; the same five slots are used for hiding and restoring.
    /// </summary>
    private void SetPlayerPartState(PlayerBase player, bool show)
    {
        if (player != null)
        {
            player.SetBodyPartState(ItemCloth_Type.ItemCloth_Type_LeftHand, show);
            player.SetBodyPartState(ItemCloth_Type.ItemCloth_Type_RightHand, show);
            player.SetBodyPartState(ItemCloth_Type.ItemCloth_Type_Shoulders, show);
            player.SetBodyPartState(ItemCloth_Type.ItemCloth_Type_Wing, show);
            player.SetBodyPartState(ItemCloth_Type.ItemCloth_Type_Hip, show);
        }
    }

    /// <summary>
    /// 还原为情侣互动全身显示 
    /// </summary>
    /// <returns></returns>
    private IEnumerator RevertPlayer()
    {
        // Mirror of TakeOffPlayer: after creation it removes the face camera, restores the five
        // parts, then builds the body camera.
        while (m_bCreating)
        {
            yield return null; // 等待玩家创建完
        }

        DestoryFaceCamera();

        SetPlayerPartState(m_MainPlayer, true);

        SetPlayerPartState(m_CouplePlayer, true);

        CreateBodyCamera();
    }

    /// <summary>
    /// 情侣展示模特
    /// </summary>
    /// <param name="coupleInfo"></param>
    /// <returns></returns>
    private IEnumerator ShowPlayers(PersonInfo coupleInfo)
    {
        // Inner coroutines are stepped with MoveNext inside this one, so stopping ShowPlayers also
        // stops them. Their yielded values become null, except PrepareCoupleAni, whose Current is
        // passed on.
        IEnumerator itor = null;
        if (!m_bCreateMainPlayer)
        {
            itor = ShowMainPlayer();
            while (itor.MoveNext())
                yield return null;

            m_bCreateMainPlayer = true;
        }

        if(coupleInfo != null && coupleInfo.m_nRoleId != 0)
        {
            itor = ShowCouplePlayer(coupleInfo);
            while (itor.MoveNext())
                yield return null;

            itor = PrepareCoupleAni();
            while (itor.MoveNext())
                yield return itor.Current;
        }

        // If ShowAllBody ran during creation, it set Body and started RevertPlayer, which builds
        // the camera itself. Only None leads to creating the camera here.
        if (m_eShowType == ShowType.None)
        {
            m_eShowType = ShowType.Body;
            CreateBodyCamera();
        }

        m_bCreating = false;

        // Creation is done, so this hides the loading sprite.
        ShowLoading();
    }

    /// <summary>
    /// Refills the paired animation lists for the current models, loads them onto both, and
    /// attaches a couple-cloth effect when the two outfits match. It also runs again from
    /// RefreshCoupleAni.
    /// </summary>
    private IEnumerator PrepareCoupleAni()
    {
        IEnumerator itor = null;
        CoupleAni coupleAni = new CoupleAni();
        Sex_Type tempSexType = GetPlayerSexType(m_MainPlayer);
        bool isBoy = tempSexType == Sex_Type.Male ? true : false;

        // The previous lists' animations are released before new names are added.
        ClearCoupleAnimation();

        /* 判定情侣动作 */
        CoupleClothInfo newInfo = CoupleClothData.GetCoupleClothInfo(m_MainPlayer, m_CouplePlayer);
        // A couple-cloth match gives exactly one pair, ordered by the main player's resolved sex.
        // Otherwise CoupleAni supplies a list for each side.
        if (newInfo != null)
        {
            if (isBoy)
            {
                m_ListPlayerAniName.Add(newInfo.MaleActionName);
                m_ListCoupleAniName.Add(newInfo.FemaleActionName);
            }
            else
            {
                m_ListPlayerAniName.Add(newInfo.FemaleActionName);
                m_ListCoupleAniName.Add(newInfo.MaleActionName);
            }
        }
        else
        {
            // These assignments replace the list objects, not just their contents.
            m_ListPlayerAniName = coupleAni.GetListCoupleAni(isBoy, isBoy, m_MainPlayer, m_CouplePlayer);
            m_ListCoupleAniName = coupleAni.GetListCoupleAni(isBoy, !isBoy, m_CouplePlayer, m_MainPlayer);
        }

        // Example: lists of 3 and 2 entries give a count of 2.
        m_nPlayerAniCount = Mathf.Min(m_ListPlayerAniName.Count, m_ListCoupleAniName.Count);

        // Animations are loaded onto the models only when both lists are the same length.
        if (m_ListPlayerAniName.Count == m_ListCoupleAniName.Count)
        {
            // Any existing CAniEventNoticer is removed from each body before its animations are
            // prepared.
            itor = ClearEventNoticer(m_MainPlayer);
            while (itor.MoveNext())
                yield return null;

            itor = PrepareBodyAnimation(m_MainPlayer, m_ListPlayerAniName, isBoy);
            while (itor.MoveNext())
                yield return null;

            if (m_CouplePlayer != null)
            {
                tempSexType = GetPlayerSexType(m_CouplePlayer);
            }

            itor = ClearEventNoticer(m_CouplePlayer);
            while (itor.MoveNext())
                yield return null;

            itor = PrepareBodyAnimation(m_CouplePlayer, m_ListCoupleAniName, !isBoy);
            while (itor.MoveNext())
                yield return null;
        }

        // Only a couple-cloth match has an effect. The old one is released first, then one frame
        // is yielded before loading.
        if (newInfo != null)
        {
            ReleaseEffect();
            yield return null;

            if (!String.IsNullOrEmpty(newInfo.EffectName))
            {
                m_EffectName = newInfo.EffectName;
                itor = EffectLoader.LoadEffectSync(newInfo.EffectName);
                while (itor.MoveNext())
                    yield return null;

                m_EffectObj = EffectLoader.GetEffectSource(newInfo.EffectName);

                if (m_EffectObj != null)
                {
                    // The loaded source is copied, moved onto the UI layer so the role camera sees
                    // it, and parented under the main model. It is then switched off and on again.
                    m_EffectObj = Instantiate(m_EffectObj) as GameObject;
                    CommonFunc.SetLayer(m_EffectObj, GameLayer.Player_UI_Secnod, true, GameLayer.NONE);
                    UIUtils.SetParents(m_EffectObj.transform, m_MainPlayer.cachedTransform);
                    UIUtils.SetActive(m_EffectObj, false);
                    UIUtils.SetActive(m_EffectObj, true);
                }
            }
        }
    }

    /// <summary>
    /// The parameter shadows the field, so this acts on whichever player is passed in. Unity's
    /// Destroy completes at the end of the frame, and the yield lets that happen before the caller
    /// goes on.
    /// </summary>
    private IEnumerator ClearEventNoticer(PlayerBase m_MainPlayer)
    {
        CAniEventNoticer noticer = m_MainPlayer != null && m_MainPlayer.RoleBody != null ? m_MainPlayer.RoleBody.GetComponent<CAniEventNoticer>() : null;
        if (noticer)
        {
            Destroy(noticer);
        }

        yield return null;
    }

    private IEnumerator ShowMainPlayer()
    {
        // Works on a copy of the local player's logic and dress, so the real player is not
        // touched.
        m_MainPlayer = PlayerManager.CopyLogicDress(CommonLogicData.MainPlayer, true);

        IEnumerator itor = m_MainPlayer.CreatePhysics(false, PhysicsType.None);
        while (itor.MoveNext())
            yield return null;

        // 卸载坐骑
        itor = m_MainPlayer.UnloadVehicleAsync(false);
        while (itor.MoveNext())
            yield return null;

        // Placed at the reserved slot and moved from the Player layer to the UI layer that the
        // role camera renders.
        m_MainPlayer.transform.position = m_VecPlayerPosition;
        m_MainPlayer.CurrentStyle = PlayerStyleType.World;
        m_MainPlayer.ChangeCurrentLayer(GameLayer.Player_UI_Secnod, GameLayer.Player);
        ResetRoleSize(m_MainPlayer);

        ChildManager.CreatNewChild(m_MainPlayer);
    }

    private IEnumerator ShowCouplePlayer(PersonInfo coupleInfo)
    {
        BriefAttr tempAttr = new BriefAttr();
        tempAttr.m_strRoleName = coupleInfo.m_roleName;
        // A sex value of 1 is taken as a boy.
        tempAttr.m_bIsBoy = coupleInfo.m_cSex == 1;
        tempAttr.m_nSkinColor = coupleInfo.m_cSkin;
        tempAttr.m_nRoleID = coupleInfo.m_nRoleId;
        m_CouplePlayer = PlayerManager.CreateLogic(tempAttr, true, coupleInfo.m_ItemPacket, coupleInfo.m_GenePacket, false);
        m_CouplePlayer.IgnoreSync = true;

        IEnumerator itor = m_CouplePlayer.CreatePhysics(false, PhysicsType.None);
        while (itor.MoveNext())
            yield return null;

        if (m_CouplePlayer != null)
        {
            m_CouplePlayer.transform.position = m_VecPlayerPosition;
            m_CouplePlayer.CurrentStyle = PlayerStyleType.World;
            m_CouplePlayer.ChangeCurrentLayer(GameLayer.Player_UI_Secnod, GameLayer.Player);
            m_CouplePlayer.EnableLightProb(false);
            ResetRoleSize(m_CouplePlayer);

            ChildManager.CreatNewChild(m_CouplePlayer);
        }
    }

    /// <summary>
    /// Loads the face pose that matches the resolved sex. The direct cast throws if RoleStyle is
    /// another type, and the null check only covers a missing style.
    /// </summary>
    private IEnumerator PrepareFaceAnimation(PlayerBase player)
    {
        if (player != null)
        {
            string tempAniName = string.Empty;
            Sex_Type tempSexType = GetPlayerSexType(player);

            if (tempSexType == Sex_Type.Male)
            {
                tempAniName = m_strBoyFaceAniName;
            }
            else
            {
                tempAniName = m_strGirlFaceAniName;
            }

            PlayerWorldStyle tempStyle = (PlayerWorldStyle)player.RoleStyle;
            if (tempStyle != null)
            {
                IEnumerator itor = tempStyle.PrepareCoupleAnimation(tempAniName);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
            else
            {
                Debug.LogError("PlayerWorldStyle can not be null.");
            }
        }
    }

    /// <summary>
    /// Loads the given animation list into the player's world style; a null player is skipped.
    /// </summary>
    private IEnumerator PrepareBodyAnimation(PlayerBase player, List<string> listAni, bool isBoy)
    {
        if (player != null)
        {
            PlayerWorldStyle tempStyle = (PlayerWorldStyle)player.RoleStyle;
            if (tempStyle != null)
            {
                IEnumerator itor = tempStyle.PrepareCoupleAnimation(isBoy, gameObject, listAni);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
            else
            {
                Debug.LogError("PlayerWorldStyle can not be null.");
            }
        }
    }

    /// <summary>
    /// 播放情侣动作
    /// </summary>
    /// <param name="play"></param>
    private void PlayCoupleBodyAnimation(bool play)
    {
        // Example: with a count of 3, Random.Range(0, 3) gives 0, 1 or 2, and index 1 plays
        // element 1 of each list on its model.
        if (play && m_bShowBody && m_nPlayerAniCount > 0)
        {
            int nIndex = UnityEngine.Random.Range(0, m_nPlayerAniCount);
            string mainAni = m_ListPlayerAniName[nIndex];
            string coupleAni = m_ListCoupleAniName[nIndex];
            PlayAnimation(m_MainPlayer, mainAni);
            PlayAnimation(m_CouplePlayer, coupleAni);
        }
    }

    /// <summary>
    /// A null player disarms the Update timer instead of playing anything.
    /// </summary>
    private void PlayAnimation(PlayerBase player, string ani)
    {
        if (player != null)
        {
            PlayerWorldStyle tempStyle = (PlayerWorldStyle)player.RoleStyle;
            if (tempStyle != null)
            {
                tempStyle.PlaySingleAnimation(ani);
            }
        }
        else
        {
            m_nInterval = 2.0f;
            m_bStartPlayBodyAni = false;
        }
    }

    /// <summary>
    /// Models resolved as male are scaled by 1.058 on every axis; all others get a scale of 1.
    /// </summary>
    private void ResetRoleSize(PlayerBase player)
    {
        Sex_Type tempSexType = GetPlayerSexType(player);
        Vector3 tempVec = Vector3.one;
        if(tempSexType == Sex_Type.Male)
        {
            tempVec = Vector3.one * 1.058f;
        }
        player.transform.localScale = tempVec;
    }

    /// <summary>
    /// Starts from IsBoy. In a couple with a non-zero m_nSmallRoleId, that role is Female and every
    /// other role is Male. Example: with m_nSmallRoleId 42, a player whose RoleID is 42 resolves to
    /// Female even if IsBoy is true.
    /// </summary>
    private Sex_Type GetPlayerSexType(PlayerBase player)
    {
        Sex_Type tempSexType = player.RoleAttr.IsBoy? Sex_Type.Male : Sex_Type.Female;

        if(CoupleData.m_HasCouple)
        {
            CoupleInfo coupleInfo = CoupleData.m_MyCoupleInfo;
            if(coupleInfo != null && coupleInfo.m_nSmallRoleId != 0)
            {
                if(coupleInfo.m_nSmallRoleId == player.RoleAttr.RoleID)
                {
                    tempSexType = Sex_Type.Female;
                }
                else
                {
                    tempSexType = Sex_Type.Male;
                }
            }
        }

        return tempSexType;
    }

    /// <summary>
    /// Takes a Unity AnimationEvent and, while the body is shown, arms the 2-second timer that
    /// makes Update play the next random pair.
    /// </summary>
    private void PlayAinmationEvent(AnimationEvent aEvent)
    {
        if (m_bShowBody)
        {
            m_nInterval = 2.0f;
            m_bStartPlayBodyAni = true;
        }
    }

    /// <summary>
    /// 展示板面板或面部时，均显示loading
    /// </summary>
    private void ShowLoading()
    {
        // Example: creating with type Face hides the sprite, creating with None or Body shows it,
        // and not creating always hides it.
        if (m_bCreating)
        {
            if (m_eShowType == ShowType.None
                || m_eShowType == ShowType.Body)
            {
                if (m_SpriteLoading != null)
                {
                    m_SpriteLoading.gameObject.SetActive(true);
                }
            }
            else if (m_eShowType == ShowType.Face)
            {
                if (m_SpriteLoading != null)
                {
                    m_SpriteLoading.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (m_SpriteLoading != null)
            {
                m_SpriteLoading.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows or hides both role cameras according to the wedding-ring preview flag.
    /// </summary>
    private void OnHandlePlayer(bool enabled)
    {
        if (m_MainPlayer != null)
        {
            UIUtils.SetActive(m_MainPlayer.UIRoleCamera, enabled);
        }

        if (m_CouplePlayer != null)
        {
            UIUtils.SetActive(m_CouplePlayer.UIRoleCamera, enabled);
        }
    }

    private void OnPlayerRefreshTransformID(PlayerBase player)
    {
        // Only a refresh of the main model prepares the couple animations again.
        if (player == m_MainPlayer)
        {
            StartCoroutine(RefreshCoupleAni());
        }
    }

    /// <summary>
    /// Re-runs PrepareCoupleAni, passing its yields through, then plays a pair at once if there is
    /// a partner.
    /// </summary>
    private IEnumerator RefreshCoupleAni()
    {
        IEnumerator itor = PrepareCoupleAni();
        while(itor.MoveNext())
        {
            yield return itor.Current;
        }

        if (CoupleData.m_HasCouple)
        {
            PlayCoupleBodyAnimation(true);
        }
    }
}
