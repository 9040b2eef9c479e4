/*
 * Shows a wedding blessing card window and the married pair's two character models under it.
 * Showing the window with a WeddingBlessCardInfo loads the card style's big texture, falling back
 * to style 1 and then closing with a tip. It then fills the card content and asks the server for
 * both partners' person info. Each reply builds the groom or bride model in a coroutine and sets a
 * ready flag, which ShowPlayers waits on before it picks, prepares and plays paired couple
 * animations. Animation events restart a 2-second countdown in Update that plays another random
 * pair. Hiding stops the coroutines, then releases the effect, the animations and both models.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Network.Wedding;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Couple;
using LoveDance.Client.Logic.WeddingBlessCard;
using LoveDance.Client.Data.CoupleCloth;
using LoveDance.Client.Logic.CoupleCloth;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Tips;


public class WeddingBlessCard_Control : UIMenuWnd
{
	[SerializeField]
	private Transform       m_CaptureDock;
	[SerializeField]
	private Transform       m_ShowRectTL;
	[SerializeField]
	private Transform       m_ShowRectBR;
	[SerializeField]
	private Camera          m_ShowCamera;
	[SerializeField]
	private PlayerScrutinizeControl m_ScrutinizeControl;
	[SerializeField]
	private GameObject[]    m_HiddenUI;
	[SerializeField]
	private WeddingBlessCard_Content m_BlessCardContent;
	[SerializeField]
	private GameObject		m_PlayerLoading;
	private PlayerBase      m_GroomPlayer;
	/// <summary>
	/// Role id of the groom model, stored once its physics is built. CreatModelByAttr compares a
	/// child's BringOutID against it to choose the parent.
	/// </summary>
	private uint            m_ModelPlayerId;
	private PlayerBase      m_BridePlayer;
	/// <summary>
	/// Role id of the bride model, used the same way as m_ModelPlayerId.
	/// </summary>
	private uint            m_CouplePlayerId;
	private WeddingBlessCardInfo    m_cardInfo;
	/// <summary>
	/// Both models are placed at this point far from the origin and are seen through UI role
	/// cameras.
	/// </summary>
	private Vector3			m_playerPosition   = new Vector3(-10000, 0, 0);
	
	/// <summary>
	/// The ready flags are set at the end of ShowBoyModel and ShowGirlModel, polled by ShowPlayers
	/// and reset by ClearData.
	/// </summary>
	private bool			m_boyReady = false;
	private bool			m_girlReady = false;
	private GameObject 	   	m_EffectObj = null;
	private string			m_EffectName = null;
	/// <summary>
	/// Seconds left before the next random animation pair. It only counts down while startWatch is
	/// true.
	/// </summary>
	private float   		interval   = 2;
	private bool    		startWatch = false;
	
	/// <summary>
	/// The two lists are index-aligned: entry i of the boy list pairs with entry i of the girl
	/// list. PlayAinmation plays nothing when their counts differ.
	/// </summary>
	private List<string>	m_boyAniList = null;
	private List<string>	m_girlAniList = null;
	
	public override UIFlag UIID
	{
		get { return UIFlag.ui_weddingblesscard; }
	}
	
	/// <summary>
	/// Acts as a one-shot timer armed by PlayAinmationEvent. For example, after an event, about 2
	/// seconds of frames pass, interval drops below 0 and one new pair plays. Nothing more plays
	/// until the next event.
	/// </summary>
	private void Update()
	{
		if (startWatch == true)
		{
			interval -= Time.deltaTime;
			if (interval < 0)
			{
				interval = 2;              
				startWatch = false;
				PlayAinmation();
			}
		}
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		// Registered per enable and removed per disable, so preview events toggle the model
		// cameras only while this window is enabled.
		Messenger<bool>.AddListener("WEDDINGRING_PREVIEW_EVT", OnHandlePlayer);
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		Messenger<bool>.RemoveListener("WEDDINGRING_PREVIEW_EVT", OnHandlePlayer);
	}

	public override void OnShowWnd(WndData wndData)
    {
		base.OnShowWnd(wndData);
		// Without ExData nothing loads and SHOW_BLESSINGCARD is not broadcast.
		if (wndData != null && wndData.ExData != null)
		{
			m_cardInfo = wndData.ExData as WeddingBlessCardInfo;
			Inited(m_cardInfo);
			Messenger<bool>.Broadcast("SHOW_BLESSINGCARD", true);
		}
		else
		{
			Debug.LogError("Init UI_WeddingBlessCard fail");
		}
	}

    public override void OnHideWnd()
    {
		// The coroutines are stopped before ClearData so that a model coroutine still in progress
		// cannot assign a player or set a ready flag after the data is reset.
		PhotoCaptureControl.DettachPhotoCapture();
		StopCoroutine("ShowBoyModel");
        StopCoroutine("ShowGirlModel");
        StopCoroutine("ShowPlayers");
        ClearData();
		Messenger<bool>.Broadcast("SHOW_BLESSINGCARD", false);
		base.OnHideWnd();
    }

    public override void OnRefreshWnd()
    {
		// Reruns the whole load chain (texture, content, players) for the stored card.
		Inited(m_cardInfo);
        base.OnRefreshWnd();
    }

	private void Start()
	{
        // Each separation and divorce message closes this window. Child-info replies attach a
        // child to one of the two models.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetPersonInfoResult, OnGetPersonInfoResult);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestSeparateSuc, NotifyBeSeparated);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestDivorceSuc, NotifyBeSeparated);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyBeSeparated, NotifyBeSeparated);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyDivorced, NotifyBeSeparated);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetChildByParentIDRes, CreatModelByAttr);
	}

	private void Inited(WeddingBlessCardInfo cardInfo)
	{
		// Stopping the coroutines by name keeps a repeated Inited, such as a refresh, from leaving
		// an older ShowPlayers running alongside a new one.
		StopCoroutine("ShowBoyModel");
		StopCoroutine("ShowGirlModel");
		StopCoroutine("ShowPlayers");
        
        if (cardInfo != null)
        {            
			// The card content stays hidden until a style texture has loaded. If the style id has
			// no template, nothing more happens.
			BlessCardStyleInfo styleTemplate = BlessCardData.GetStyleInfoByID(cardInfo.m_StyleId);
			if(m_BlessCardContent != null)
			{
				m_BlessCardContent.ShowCardContent(false);
			}
			if(styleTemplate != null)
			{
				ExtraLoader.LoadExtraTextureAsync(styleTemplate.m_BigTextureName, LoadTextureFinish);
			}
        }
	}

	/// <summary>
	/// Runs when the card's own style texture finishes loading. If no texture is available under
	/// the key, one more attempt is made with the style 1 texture, and LoadAsyncFinish ends the
	/// chain.
	/// </summary>
	private void LoadTextureFinish(string strKey)
	{
		Texture styleTexture = ExtraLoader.GetExtraTexture(strKey);   
		if(styleTexture != null)
		{
			InitBlessCradContent();
		}
		else
		{
			BlessCardStyleInfo styleTemplateDefault = BlessCardData.GetStyleInfoByID(1);
            if (styleTemplateDefault != null)
            {
				ExtraLoader.LoadExtraTextureAsync(styleTemplateDefault.m_BigTextureName, LoadAsyncFinish);
            }
		}
	}

	/// <summary>
	/// Runs for the fallback texture. A second failure shows an error tip whose OK closes the
	/// window, so at most two loads are attempted.
	/// </summary>
	private void LoadAsyncFinish(string strKey)
	{
		Texture styleTexture = ExtraLoader.GetExtraTexture(strKey);
		if(styleTexture != null)
		{
			InitBlessCradContent();
		}
		else
		{
			TipsBoxControl.ShowOKTipsBox(LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("GetBlessStyle_Error"), CloseBlessCardUI);
		}
	}

	private void CloseBlessCardUI()
	{
		UIMgr.CloseUI(this);
	}

	/// <summary>
	/// Runs only after a style texture is available. It fills the card text and then starts the
	/// model pipeline.
	/// </summary>
	private void InitBlessCradContent()
	{
		
		if(m_BlessCardContent != null)
		{
			m_BlessCardContent.BelongToID = UIID;
			m_BlessCardContent.InitBlessCardContentInfo(m_cardInfo, null);
		}
		
		// The photo capture dock is attached only when the local player is married and the card's
		// couple id equals the local pair id. It is delayed 0.3 s through Invoke by name.
		if(m_cardInfo != null && CoupleData.m_HasCouple && CoupleData.m_MyCoupleInfo.m_HasMarried && CoupleData.m_pairId == m_cardInfo.m_coupleId)
		{
			Invoke("AttachPhotoCapture", 0.3f);
		}

		StartCoroutine("ShowPlayers");
	}
	
	private void AttachPhotoCapture()
	{
		PhotoCaptureControl.AttachPhotoCapture(m_CaptureDock, false, OnStartPhotoCallback, OnEndPhotoCallback);
	}

	/// <summary>
	/// Sends the request only; the reply arrives later through OnGetPersonInfoResult.
	/// </summary>
	private void GetPersonInfo(uint roleID)
	{
        GameMsg_C2S_GetPersonInfo getPerson = new GameMsg_C2S_GetPersonInfo();
        getPerson.m_RoleID = roleID;
        NetworkMgr.SendMsg(getPerson);
	}
	
	/// <summary>
	/// Shows the loading indicator, requests both partners, waits for both models and chooses the
	/// animations. It then prepares the animations for the groom and then the bride, adds any
	/// couple-cloth effect and plays the first pair.
	/// </summary>
	private IEnumerator ShowPlayers()
	{
		m_PlayerLoading.SetActive(true);

		if (m_cardInfo != null)
        {
            GetPersonInfo(m_cardInfo.m_maleRoleId);
            GetPersonInfo(m_cardInfo.m_femaleRoleId);
        }		
		//等待预制体加载完成
		while (m_boyReady == false || m_girlReady == false)
		{
			yield return null;
		}
		CoupleAni coupleAni = new CoupleAni();
        // When couple-cloth info exists for this pair, a single fixed action pair and possibly an
        // effect are used. Otherwise generic couple animation lists are fetched. Existing lists
        // are cleared and reused.
        CoupleClothInfo info = CoupleClothData.GetCoupleClothInfo(m_GroomPlayer, m_BridePlayer);
        if (info != null)
        {
            if (m_boyAniList == null)
            {
                m_boyAniList = new List<string>();
            }
            else
            {
                m_boyAniList.Clear();
            }

            if (m_girlAniList == null)
            {
                m_girlAniList = new List<string>();
            }
            else
            {
                m_girlAniList.Clear();
            }

            m_boyAniList.Add(info.MaleActionName);
            m_girlAniList.Add(info.FemaleActionName);
        }
        else
        {
            m_boyAniList = coupleAni.GetListCoupleAni(true, true, m_GroomPlayer, m_BridePlayer);
            // The girl list is built with the two players swapped, so each list comes from that
            // player's own side.
            m_girlAniList = coupleAni.GetListCoupleAni(true, false, m_BridePlayer, m_GroomPlayer);
        }

        // On a count mismatch, an error is logged and preparation and playback are skipped, but
        // the loading indicator is still hidden.
        if (m_boyAniList.Count != m_girlAniList.Count)
        {
            Debug.LogError("WeddingBlessCard_Control couple animation data error");
        }
        else
        {
            IEnumerator itor = null;			
			PlayerWorldStyle boyStyle = (PlayerWorldStyle)m_GroomPlayer.RoleStyle;
			if (boyStyle != null)
			{
				// The preparation iterator is stepped by hand with MoveNext, one step per frame,
				// inside this coroutine.
				itor = boyStyle.PrepareCoupleAnimation(true, gameObject, m_boyAniList);
				while (itor.MoveNext())
				{
					yield return null;
				}
			}
			else
			{
				Debug.LogError("Boy PlayerWorldStyle can not be null.");
			}
			
			PlayerWorldStyle girlStyle = (PlayerWorldStyle)m_BridePlayer.RoleStyle;
			if (girlStyle != null)
			{
				itor = girlStyle.PrepareCoupleAnimation(false, gameObject, m_girlAniList);
				while (itor.MoveNext())
				{
					yield return null;
				}
			}
			else
			{
				Debug.LogError("Girl PlayerWorldStyle can not be null.");
			}
			
			// An effect is only used with couple-cloth info. Any previous effect is released
			// first, and one frame passes before the new one loads.
			if (info != null)
            {
				ReleaseEffect();
				yield return null;
                if (!string.IsNullOrEmpty(info.EffectName))
                {
                    itor = EffectLoader.LoadEffectSync(info.EffectName);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }

                    m_EffectObj = EffectLoader.GetEffectSource(info.EffectName);
                    if (m_EffectObj != null)
                    {
                        // Only an instantiated copy of the loaded source is attached. It is put on
                        // the Player_UI layer, including children, and parented to the bride.
                        m_EffectObj = UnityEngine.Object.Instantiate(m_EffectObj) as GameObject;
                        CommonFunc.SetLayer(m_EffectObj, GameLayer.Player_UI, true, GameLayer.NONE);
                        UIUtils.SetParents(m_EffectObj.transform, m_BridePlayer.cachedTransform);
                        UIUtils.SetActive(m_EffectObj, false);
                        UIUtils.SetActive(m_EffectObj, true);
                    }
                }
            }

			// Plays the first random pair. Later pairs come from PlayAinmationEvent through
			// Update.
			PlayAinmation();
		}
		
		m_PlayerLoading.SetActive(false);
	}

	
	private void OnClickSeparateBtn()
	{
		// Opens the separation window with this window's previous window id, only while the local
		// player has couple info.
		if (CoupleData.m_HasCouple && CoupleData.m_MyCoupleInfo != null)
		{
			UIMgr.ShowUISync(UIFlag.ui_couple_separate, null, PreWndID);
		}
	}

	private void OnClickCloseBtn()
	{
		UIMgr.CloseUI(this);
	}


    /// <summary>
    /// Releases the named effect resource if a name is set and destroys the instance. Afterward
    /// both fields are null, so calling it twice is harmless.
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
            UnityEngine.Object.Destroy(m_EffectObj);
        }

        m_EffectObj = null;
    }

	private void ClearData()
	{
		ReleaseEffect();
		m_BlessCardContent.ClearBlessCardContentData();
		m_boyReady = false;
		m_girlReady = false;
		// Names from both lists are gathered and each is released through AnimationLoader before
		// the lists are dropped.
		List<string> tempList = new List<string>();
		if (m_boyAniList != null)
		{
			tempList.AddRange(m_boyAniList);
		}
		
		if (m_girlAniList != null)
		{
			tempList.AddRange(m_girlAniList);
		}
		for(int i = 0; i < tempList.Count; i++)
		{
			AnimationLoader.ReleaseSingleAnimation(tempList[i]);
		}
		startWatch = false;
		m_boyAniList = null;
		m_girlAniList = null; 
		if (m_GroomPlayer != null)
		{
			// The field is cleared before DestroyPlayerImmediate runs, so it never refers to a
			// player being destroyed.
			PlayerBase player = m_GroomPlayer;
			m_GroomPlayer = null;
			player.DestroyPlayerImmediate();
		}
		
		if (m_BridePlayer != null)
		{
			PlayerBase player = m_BridePlayer;
			m_BridePlayer = null;
			player.DestroyPlayerImmediate();
		}
	}
	
	/// <summary>
	/// Between the start and end photo callbacks, the chat scroll and every object in m_HiddenUI
	/// are hidden. The end callback restores them.
	/// </summary>
	private void OnStartPhotoCallback()
	{
        ChatUI_ScrollAnCtrl.Instance.ShowScorllAn(false);
		for (int i = 0; i < m_HiddenUI.Length; i++)
		{
			m_HiddenUI[i].SetActive(false);
		}
	}
	
	private void OnEndPhotoCallback()
	{
        ChatUI_ScrollAnCtrl.Instance.ShowScorllAn(true);
		for (int i = 0; i < m_HiddenUI.Length; i++)
		{
			m_HiddenUI[i].SetActive(true);
		}
	}

    private void OnGetPersonInfoResult(GameMsgBase msg)
    {
        GameMsg_S2C_GetPersonInfoResult infoResult = msg as GameMsg_S2C_GetPersonInfoResult;
        if (infoResult != null)
        {
            // Routing uses GetPersonSexType, not the raw sex byte. Any result other than Male,
            // including unknown values, builds the bride model.
            if (GetPersonSexType(infoResult.personInfo) == Sex_Type.Male)
            {                
                StartCoroutine("ShowBoyModel", infoResult.personInfo);
            }
            else
            {
				StartCoroutine("ShowGirlModel", infoResult.personInfo);
            }
        }
    }

    private void NotifyBeSeparated(GameMsgBase msg)
    {
        UIMgr.CloseUI(this);
    }

    /// <summary>
    /// Attaches a child only to the model whose stored role id equals the child's BringOutID, and
    /// ignores a zero id. isMatch is computed only when the local couple is married. With no small
    /// role id, it is true for the non-boy parent. Otherwise it is true only when BringOutID equals
    /// the small role id. For example, with small role id 42 and BringOutID 42, isMatch is true.
    /// </summary>
    private void CreatModelByAttr(GameMsgBase Msg)
    {
        GameMsg_S2C_GetChildByParentIDRes res = Msg as GameMsg_S2C_GetChildByParentIDRes;
        if (res != null)
        {
			if (res.m_GetChildInfo != null && res.m_GetChildInfo.BringOutID != 0)
            {
                uint bringOutId = res.m_GetChildInfo != null ? res.m_GetChildInfo.BringOutID : 0;
                if (bringOutId > 0)
                {
                    bool isBoy = false;
                    PlayerBase player = null;
                    if (bringOutId == m_ModelPlayerId)
                    {
                        player = m_GroomPlayer;
                    }
                    else if (bringOutId == m_CouplePlayerId)
                    {
                        player = m_BridePlayer;
                    }

                    if (player != null)
                    {
                        if (player.RoleAttr != null)
                        {
                            isBoy = player.RoleAttr.IsBoy;
                        }

                        bool isMatch = false;
                        if (CoupleData.m_MyCoupleInfo != null && CoupleData.m_MyCoupleInfo.m_HasMarried)
                        {
                            if (CoupleData.m_MyCoupleInfo.m_nSmallRoleId == 0)
                            {
                                isMatch = !isBoy;
                            }
                            else if (bringOutId == CoupleData.m_MyCoupleInfo.m_nSmallRoleId)
                            {
                                isMatch = true;
                            }
                        }
                        ChildManager.CreatChildByMsg(res.m_GetChildInfo, player, GameLayer.Player_UI, ChildStageState.UIShowNull, false, isMatch);
                    }
                }
                else
                {
                    Debug.LogError("WeddingBlessCard_Control.CreatModelByAttr bringOutId should larger than 0");
                }
            }
            
        }
    }

	/// <summary>
	/// Needs m_cardInfo to be non-null. When the card has a nonzero small role id, the sex byte is
	/// ignored: that role becomes Female and any other becomes Male. For example, with small id 42,
	/// person 42 is the bride and the partner is the groom, whatever their sexes.
	/// </summary>
	private Sex_Type GetPersonSexType(PersonInfo personInfo)
	{
		Sex_Type sexType = (Sex_Type)personInfo.m_cSex;
		if(m_cardInfo.m_nSmallRoleId != 0)
		{
			if (personInfo.m_nRoleId == m_cardInfo.m_nSmallRoleId)
			{
				sexType = Sex_Type.Female;
			}
			else
			{
				sexType = Sex_Type.Male;
			}
		}
		
		return sexType;	
	}
	/// <summary>
	/// m_bIsBoy comes from the real sex byte, not the slot chosen by GetPersonSexType. Only the
	/// groom gets a UI role camera and becomes the scrutinize target. m_boyReady is set in the same
	/// step as the resize, so ShowPlayers sees the model scaled.
	/// </summary>
	private IEnumerator ShowBoyModel(PersonInfo m_PlayerInfo)
	{
        BriefAttr attr = new BriefAttr();
        attr.m_strRoleName = m_PlayerInfo.m_roleName;
        attr.m_bIsBoy = (m_PlayerInfo.m_cSex == (byte)Sex_Type.Male);
        attr.m_nSkinColor = m_PlayerInfo.m_cSkin;
        attr.m_nRoleID = m_PlayerInfo.m_nRoleId;
		m_GroomPlayer = PlayerManager.CreateLogic(attr, true, m_PlayerInfo.m_ItemPacket, m_PlayerInfo.m_GenePacket);
		IEnumerator itor = m_GroomPlayer.CreatePhysics(false);
		while (itor.MoveNext())
		{
			yield return null;
		}
        m_ModelPlayerId = m_PlayerInfo.m_nRoleId;
		m_GroomPlayer.cachedTransform.position = m_playerPosition;
		m_GroomPlayer.CreateUIRoleCamera(m_ShowRectTL.position, m_ShowRectBR.position, m_ShowCamera);

		AllPlayBase tempAllBase = new AllPlayBase(m_GroomPlayer, null);
		m_ScrutinizeControl.TargetPlayer = tempAllBase;
		ChildManager.CreatNewChild(m_GroomPlayer);

		m_boyReady = true;
		
		ResetRoleSize(m_GroomPlayer,Sex_Type.Male);
	}
	
	/// <summary>
	/// The bride is switched to World style and the Player_UI layer. No role camera of its own is
	/// created here.
	/// </summary>
	private IEnumerator ShowGirlModel(PersonInfo info)
	{
        BriefAttr attr = new BriefAttr();
        attr.m_strRoleName = info.m_roleName;
        attr.m_bIsBoy = (info.m_cSex == (byte)Sex_Type.Male);
        attr.m_nSkinColor = info.m_cSkin;
        attr.m_nRoleID = info.m_nRoleId;
		m_BridePlayer = PlayerManager.CreateLogic(attr, true, info.m_ItemPacket, info.m_GenePacket);
		IEnumerator itor = m_BridePlayer.CreatePhysics(false);
		while (itor.MoveNext())
		{
			yield return null;
		}
        m_CouplePlayerId = info.m_nRoleId;
        m_BridePlayer.cachedTransform.position = m_playerPosition;
		m_BridePlayer.CurrentStyle = PlayerStyleType.World;
		m_BridePlayer.ChangeCurrentLayer(GameLayer.Player_UI, GameLayer.NONE);
		ChildManager.CreatNewChild(m_BridePlayer);
		m_girlReady = true;
		
		ResetRoleSize(m_BridePlayer, Sex_Type.Female);
	}

    /// <summary>
    /// Picks one random index for both lists so the paired actions match. Random.Range with ints
    /// excludes the maximum, so with 3 pairs the index is 0, 1 or 2. Empty names and null styles
    /// are skipped per side.
    /// </summary>
    private void PlayAinmation()
    {
        if (m_girlAniList.Count == m_boyAniList.Count)
        {
            int num = m_girlAniList.Count;
            if (num > 0)
            {
                int index = UnityEngine.Random.Range(0, num);

                string boyAniName = m_boyAniList[index];
                if (!string.IsNullOrEmpty(boyAniName))
                {
                    PlayerWorldStyle boyStyle = (PlayerWorldStyle)m_GroomPlayer.RoleStyle;
                    if (boyStyle != null)
                    {
                        boyStyle.PlaySingleAnimation(boyAniName);
                    }
                }

                string girlAniName = m_girlAniList[index];
                if (!string.IsNullOrEmpty(girlAniName))
                {
                    PlayerWorldStyle girlStyle = (PlayerWorldStyle)m_BridePlayer.RoleStyle;
                    if (girlStyle != null)
                    {
                        girlStyle.PlaySingleAnimation(girlAniName);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Takes an AnimationEvent, the signature Unity uses for animation event receivers. It arms the
    /// 2-second countdown that Update turns into the next pair.
    /// </summary>
    private void PlayAinmationEvent(AnimationEvent aEvent)
    {
        interval = 2;
        startWatch = true;
    }
	
	/// <summary>
	/// The groom is scaled uniformly by 1.058. The bride stays at scale 1.
	/// </summary>
	private void ResetRoleSize(PlayerBase player,Sex_Type sexType)
	{
		Vector3 roleSize = Vector3.one;
		if(sexType == Sex_Type.Male)
			roleSize = Vector3.one * 1.058f;
		player.transform.localScale = roleSize;
	}
	
	/// <summary>
	/// Shows or hides each existing model's UI role camera according to the preview event's flag.
	/// Models not yet built are skipped.
	/// </summary>
	private void OnHandlePlayer(bool enabled)
	{
		if(m_GroomPlayer != null)
		{
			UIUtils.SetActive(m_GroomPlayer.UIRoleCamera, enabled);
		}
		if(m_BridePlayer != null)
		{
			UIUtils.SetActive(m_BridePlayer.UIRoleCamera, enabled);
		}
	}
}
