/*
 * Drives the world map scene. Clicks on buildings check gates such as guide steps, package type,
 * function switches, level and festival timing. They then open the matching UI through
 * EnterGracefully, which closes or hides the listed windows before showing the target. Awake
 * caches the scene camera and sets the idle vsync value. Start toggles bloom and subscribes to
 * dance group info, which completes the request sent when the dance group building is clicked
 * before the player's group data has loaded.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Loading;
using System.Collections;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Logic.DanceGroup;
using LoveDance.Client.Network.DanceGroup;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Logic.MiShu;

public class WorldScene : IScenceType
{
    private ISceneCamera m_SceneCamera;

    private void Awake()
    {
        CSceneBehaviour worldSceneObj = GetComponent<CSceneBehaviour>();
        // Expects a CSceneBehaviour on the same object. Its camera is used later by
        // SetWorldMapSpecialEffect.
        m_SceneCamera = worldSceneObj.CameraControl;

        GameSetting.gameSetting.VSyncCount = CommonDef.GAMESETTING_IDLE_VSYNC;
    }

    private void Start()
    {
        SetWorldMapSpecialEffect();
        NetObserver.AddNetMsgProcessor(LoveDance.Client.Network.GameMsgType.MSG_S2C_DanceGroupInfo, ShowDanceGroupHall);
    }

    public void SetWorldMapSpecialEffect()
    {
        if (m_SceneCamera != null)
        {
            // The bloom component is looked up by type name and enabled or disabled from the
            // player setting. With no camera or no such component, nothing changes.
            Behaviour enabl = m_SceneCamera.Trans.GetComponent("MobileBloom") as Behaviour;
            if (enabl != null)
            {
                enabl.enabled = PlayerSetting.ShowWorldMapSpecialEffect;
            }
        }
    }

    private void SetBuildingName()
    {
        GameObject go = GameObject.Find("World_Build_Title");
        if (go != null)
        {
            GlobalFunc.SetFont(go);
        }
    }

    /// <summary>
    /// Each overload starts EnterGracefully as a coroutine on this object and returns at once.
    /// </summary>
    public void EnterBuilding(UIFlag goID)
    {
        StartCoroutine(EnterGracefully(goID));
    }

    public void EnterBuilding(UIFlag goID, params UIFlag[] hideIds)
    {
        StartCoroutine(EnterGracefully(goID, hideIds));
    }

    public void EnterBuilding(UIFlag goID, object exData, params UIFlag[] hideIds)
    {
        StartCoroutine(EnterGracefully(goID, exData, hideIds));
    }

    public IEnumerator InBuilding(UIFlag uiGo)
    {
        // UIFlag.none means there is nothing to show.
        if (uiGo != UIFlag.none)
        {
            IEnumerator itor = UIMgr.ShowUIAsync(uiGo, null);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
    }

    public IEnumerator InBuilding(UIFlag uiGo, UIFlag hideID)
    {
        // The given window is hidden first, then the target is shown.
        UIMgr.HideUI(hideID);
        IEnumerator itor = InBuilding(uiGo);
        while (itor.MoveNext())
        {
            yield return null;
        }
    }

    private void OnShopClick()
    {
        // Advances the new-player guide only when it is at Mall step 7.
        if (NewGuideData.m_NewGuideStep == NewGuideStep.Mall && NewGuideData.m_CurrentStep == 7)
        {
            NewGuideData.NextGuideStep();
        }
        // The bool binds to the exData overload, so the mall opens with exData set to true and
        // nothing hidden.
        EnterBuilding(UIFlag.ui_mall, true);
    }

    private void OnHallClick()
    {
        // Advances the guide only when it is at HaveADance step 3.
        if (NewGuideData.m_NewGuideStep == NewGuideStep.HaveADance && NewGuideData.m_CurrentStep == 3)
        {
            NewGuideData.NextGuideStep();
        }

        EnterBuilding(UIFlag.ui_lobby);
    }

    private void OnNoticeClick()
    {
        EnterBuilding(UIFlag.ui_activity);
    }

    private void OnFirmClick()
    {
        GlobalFunc.SendUmengEventName("wutuan_build_in");
        // A player with a dance group whose data is not loaded yet sends a request marked with
        // click place 2 and waits. ShowDanceGroupHall then opens the hall. Players without a group
        // open it directly.
        if (MyDanceGroupData.HasDanceGroup)
        {
            if (MyDanceGroupData.LoadOverMyDanceInfo > 0)
            {
                EnterBuilding(UIFlag.ui_dancegrouphall);
            }
            else
            {
                GameMsg_C2S_RequestMyDanceGroup request = new GameMsg_C2S_RequestMyDanceGroup();
                request.m_ClickPlace = 2;
                NetworkMgr.SendMsg(request);
                MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_DanceGroupInfo);
            }
        }
        else
        {
            EnterBuilding(UIFlag.ui_dancegrouphall);
        }
    }

    private void OnWeddingClick()
    {
        // The New package type gets the download prompt instead of the building.
        if (CommonValue.s_PackageType == Package_Type.New)
        {
            ShowDownWholeTips();
        }
        else
        {
            if(SystemManager.SysMgr.GetFunctionState(FunctionSwitch.WeddingHall))
            {
                EnterBuilding(UIFlag.ui_weddinghall);
            }
            else
            {
                string text = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Wedding_NotOpen");
                TipsBoxMgr.ShowOKTipsBox(text);
            }
        }
    }

    private void OnXmasTreeClick()
    {
        // A value of 0 opens the festival UI. Below 0 shows the finished tip, and above 0 shows
        // the not-started tip with the value formatted by GetTimeStr.
        if (FestivalData.m_XmasActivityTime == 0)
        {
            EnterBuilding(UIFlag.ui_festival);
        }
        else
        {
            string text = string.Empty;
            if (FestivalData.m_XmasActivityTime < 0)
            {
                text = SystemTips.GetTipsContent("Festival_AlreadyFin");
            }
            else
            {
                text = SystemTips.GetTipsContent("Festival_NotStart", string.Empty, FestivalData.GetTimeStr((int)FestivalData.m_XmasActivityTime));
            }
            TipsBoxMgr.ShowOKTipsBox(text);
        }
    }

    private void ShowDownWholeTips()
    {
        // Yes calls PAutoUpdateLogic.DownloadPackage, and the tip text includes
        // CommonValue.PackageSize.
        TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("UpdateResource_DownTips", string.Empty, CommonValue.PackageSize), PAutoUpdateLogic.DownloadPackage, null);
    }

    private void OnAmusementClick()
    {
		GlobalFunc.SendUmengEventName("shikong_zt_build_in");
        if (CommonValue.s_PackageType == Package_Type.New)
        {
            ShowDownWholeTips();
            return;
        }

        // Players below level 20 see the level limit tip; level 20 and above enter the hall.
        if (CommonLogicData.MainPlayer.RoleAttr.Level < 20)
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("EnterAmuseRoom_LevelLimit"), null);
        }
        else
        {
            EnterBuilding(UIFlag.ui_amusementhall);
        }
    }

    private void OnXuliangClick()
    {
        if (FestivalData.m_XmasActivityTime == 0)
        {
            // Uses the same time gate as OnXmasTreeClick, but opens its UI synchronously rather
            // than through EnterBuilding.
            UIMgr.ShowUISync(UIFlag.ui_activityxuliang);
        }
        else
        {
            string text = string.Empty;
            if (FestivalData.m_XmasActivityTime < 0)
            {
                text = SystemTips.GetTipsContent("Festival_AlreadyFin");
            }
            else
            {
                text = SystemTips.GetTipsContent("Festival_NotStart", string.Empty, FestivalData.GetTimeStr((int)FestivalData.m_XmasActivityTime));
            }
            TipsBoxMgr.ShowOKTipsBox(text);
        }        
    }

    private void OnRankingClick()
    {
        if (CommonValue.s_PackageType == Package_Type.New)
        {
            ShowDownWholeTips();
        }
        else
        {
            if(SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Ranking))
            {
                EnterBuilding(UIFlag.ui_ranking);
            }
            else
            {
                string text = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Ranking_NotOpen");
                TipsBoxMgr.ShowOKTipsBox(text);
            }
        }
    }

	private void OnClothHouseClick()
	{
        QuestData.CanJump = true;
		UIMgr.ShowUISync(UIFlag.ui_mishu, UIFlag.ui_world, 4, UIFlag.ui_world);
	}

    public void PlayerEnterScene(bool bNewStyle)
    {
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        // Only a new style moves the main player to the origin. Otherwise position and style are
        // left alone.
        if (bNewStyle && mainPlayer != null)
        {
            mainPlayer.CurrentStyle = PlayerStyleType.World;
            mainPlayer.cachedTransform.position = Vector3.zero;
        }
    }

    IEnumerator EnterGracefully(UIFlag uiGo, params UIFlag[] hideUI)
    {
        return EnterGracefully(uiGo, null, hideUI);
    }

    IEnumerator EnterGracefully(UIFlag uiGo, object exData, params UIFlag[] hideUI)
    {
        IEnumerator itor = null;
        // For each flag, a window that is a UIMenuWnd is closed asynchronously and awaited; any
        // other flag is only hidden. The target then opens with exData and ui_world passed along.
        if (hideUI != null)
        {
            UIMenuWnd menuWnd = null;
            for (int i = 0; i < hideUI.Length; ++i)
            {
                if (hideUI != null)
                {
                    menuWnd = UIMgr.GetUIWnd(hideUI[i]) as UIMenuWnd;
                    if (menuWnd != null)
                    {
                        itor = UIMgr.CloseUIAsync(menuWnd);
                        while (itor.MoveNext())
                        {
                            yield return null;
                        }
                    }
                    else
                    {
                        UIMgr.HideUI(hideUI[i]);
                    }
                }
            }
        }
        itor = UIMgr.ShowUIAsync(uiGo, exData, UIFlag.ui_world);
        while (itor.MoveNext())
        {
            yield return null;
        }
    }

    private void ShowDanceGroupHall(GameMsgBase msg)
    {
        GameMsg_S2C_DanceGroupInfo hallInfo = msg as GameMsg_S2C_DanceGroupInfo;
        if(hallInfo != null)
        {
            // Only replies tagged with click place 2, the value OnFirmClick sends, open the hall.
            // If the data is still not loaded, an unfinished tip is shown instead.
            if (hallInfo.m_ClickPlace == 2)
            {
                if (MyDanceGroupData.LoadOverMyDanceInfo > 0)
                {
                    EnterBuilding(UIFlag.ui_dancegrouphall);
                }
                else
                {
                    string text = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("MyDanceGroupInFo_UnFinished");
                    TipsBoxMgr.ShowOKTipsBox(text);
                }
            }
        }        
    }
	
	private void change_finish()
    {
        // DONT_REQUIRE_LISTENER lets the broadcast go out even when no listener is registered.
        Messenger.Broadcast("NewGuide_ShowGuideArrow", MessengerMode.DONT_REQUIRE_LISTENER);
    }
		
	private void change_before_animation()
	{
		Messenger.Broadcast("WORLD_ZONE_CHANGE_BEFORE_ANIMATION", MessengerMode.DONT_REQUIRE_LISTENER);
    }

    public override IEnumerator IEPlayerEnterScene(bool bNewStyle)
    {
        // Places the player at once, then yields a single frame.
        this.PlayerEnterScene(bNewStyle);
        yield return null;
    }
}
