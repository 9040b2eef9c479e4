/*
 * Maps each JumpType value to a handler that opens a screen, sends a server request or shows an
 * error box, and GotoTarget runs the handler for the requested type. The map is built on the first
 * read of JumpDic into a static dictionary that every instance then shares. Most handlers open
 * their screen through OpenOtherUI. Most gated handlers check a function switch, an unlock state
 * or an activity flag first and call ShowErrorTips when the check fails.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Network.SystemSetting;

public class GoToTargetControl : MonoBehaviour {
    /// <summary>
    /// Built once and shared by all instances. The entries are delegates to instance methods
    /// created during the first read, so they stay bound to whichever GoToTargetControl built the
    /// dictionary, and every later GotoTarget call runs its handler on that instance.
    /// </summary>
    static Dictionary<JumpType, Callback> s_JumpDic = null;
    /// <summary>
    /// Lazily fills the shared map on first access. Dictionary.Add throws on a repeated key, so
    /// each JumpType may be registered only once here.
    /// </summary>
    Dictionary<JumpType, Callback> JumpDic {
        get {
            if (GoToTargetControl.s_JumpDic == null) {
                GoToTargetControl.s_JumpDic = new Dictionary<JumpType, Callback>();
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_Activity, SwitchToActivity);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_Amusement, SwitchToAmusement);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_CatTreasure, SwitchToCatTreasure);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_DanceGroup, SwitchToDanceGroup);
                // The lobby handler takes a room type, so a lambda supplies NormalRoom;
                // Target_LanternLobby below reuses the same method with LanternRoom.
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_Lobby, delegate
                {
                    SwitchToLobby(LobbyRoomType.NormalRoom);
                });
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_MagicArray, SwitchToMagicArray);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_Mall, SwitchToMall);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_Puzzle, SwitchToPuzzle);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_Ranking, SwitchToRanking);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_Setting, SwitchToSetting);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_Tutorial, SwitchToTutorial);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_SevenGoal, SwitchToSevenGoal);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_SevenReward, SwitchToSevenReward);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_SignIn, SwitchToSignIn);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_StarShow, SwitchToStarShow);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_VIP, SwitchToVIP);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_Wedding, SwitchToWedding);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_Welfare, SwitchToWelfare);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_World, SwitchToWorld);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_StarShowMall, SwitchToStarShowMall);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_SpecialMall, SwitchToSpecialMall);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_LanternMall, SwitchToLanternMall);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_DancGroupMall, SwitchToDancGroupMall);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_LanternLobby, delegate
                {
                    SwitchToLobby(LobbyRoomType.LanternRoom);
                });
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_ClothDecompose, SwitchToClothDecompose);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_LwStar, SwitchToLwStar);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_Exchange, SwitchToExchange);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_ChildHome, SwitchToChildHome);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_Accumulative, SwitchToCumulativeSpend);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_MagicWorkShop, SwitchToMagicWorkShop);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_RelationCircle, SwitchToRelationCircle);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_LoveFund, SwitchToLoveFund);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_MonthCard, SwitchToMonthCard);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_MusicList, SwitchToMusicList);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_ClothDyeing, SwitchToClothDyeing);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_StarLevel, SwitchToStarLevel);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_DiamondLeague, SwitchToDiamondLeague);
                GoToTargetControl.s_JumpDic.Add(JumpType.Target_SelectionGame, SwitchToSelectionGame);
            }
            return GoToTargetControl.s_JumpDic;
        }
    }

    /// <summary>
    /// Looks the type up in the shared map and invokes its handler. A type with no entry, or an
    /// entry whose delegate is null, does nothing and shows no error tip.
    /// </summary>
    public void GotoTarget(JumpType jumpTarget)
    {
        if ((this.JumpDic != null) && (this.JumpDic.ContainsKey(jumpTarget)))
        {
            Callback callback = this.JumpDic[jumpTarget];
            if (callback != null)
            {
                callback();
            }
        }
    }

    void SwitchToDancGroupMall()
    {
        this.OpenOtherUI(UIFlag.ui_dancegroupshop, null);
    }

    void SwitchToLanternMall()
    {
        this.OpenOtherUI(UIFlag.ui_lanternshop, null);
    }

    void SwitchToSpecialMall()
    {
        this.OpenOtherUI(UIFlag.ui_specialmall, null);
    }

    void SwitchToStarShowMall()
    {
        this.OpenOtherUI(UIFlag.ui_starshow_mall, null);
    }

    void SwitchToWorld()
    {
        this.OpenOtherUI(UIFlag.ui_world, null);
    }

    void SwitchToWelfare()
    {
        this.OpenOtherUI(UIFlag.ui_welfare, null);
    }

    void SwitchToWedding()
    {
        this.OpenOtherUI(UIFlag.ui_weddinghall, null);
    }

    void SwitchToVIP()
    {
        // Unlike the other plain screens, VIP passes true as the extra data instead of null.
        this.OpenOtherUI(UIFlag.ui_vip, true);
    }

    void SwitchToStarShow()
    {
        // Sends a headline message and opens no screen here. No feature check is made first.
        LoveDance.Client.Logic.StarShow.StarShowMsgSender.SendHeadlineMsg();
    }

    void SwitchToSignIn()
    {
        this.OpenOtherUI(UIFlag.ui_signin, null);
    }

    void SwitchToSevenReward()
    {
        // The null check on the reward info comes before reading m_bIsOpen, so a missing info
        // object shows the error tip rather than throwing.
        if ((LoveDance.Client.Logic.Activity.AllActivityData.m_FresherRewardDataInfo != null) && LoveDance.Client.Logic.Activity.AllActivityData.m_FresherRewardDataInfo.m_bIsOpen)
        {
            this.OpenOtherUI(UIFlag.ui_fresherreward, null);
        }
        else
        {
            this.ShowErrorTips();
        }
    }

    void SwitchToSevenGoal()
    {
        if (LoveDance.Client.Logic.MiShu.FresherQuestData.m_bIsOpen)
        {
            this.OpenOtherUI(UIFlag.ui_fresherquest, null);
        }
        else
        {
            this.ShowErrorTips();
        }
    }

    void SwitchToTutorial()
    {
        // Opens the same settings screen as SwitchToSetting but passes SettingType.Guide as extra
        // data, while SwitchToSetting passes null.
        this.OpenOtherUI(UIFlag.ui_allgamesetting, SettingType.Guide);
    }

    void SwitchToSetting()
    {
        this.OpenOtherUI(UIFlag.ui_allgamesetting, null);
    }

    void SwitchToRanking()
    {
        this.OpenOtherUI(UIFlag.ui_ranking, null);
    }

    void SwitchToPuzzle()
    {
        if (LoveDance.Client.Logic.Puzzle.PuzzleData.m_PuzzleOpen)
        {
            this.OpenOtherUI(UIFlag.ui_puzzle, null);
        }
        else
        {
            this.ShowErrorTips();
        }
    }

    void SwitchToMagicArray()
    {
        // No screen is opened here. When the function switch is on, it sends a config request and
        // starts waiting for the sync reply.
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.MagicArray))
        {
            // Sends an event name before the config request goes out.
            GlobalFunc.SendUmengEventName("xingyun_mf");
            LoveDance.Client.Network.MagicArray.GameMsg_C2S_RequestMagicArrayConfig data = new LoveDance.Client.Network.MagicArray.GameMsg_C2S_RequestMagicArrayConfig();
            LoveDance.Client.Network.NetworkMgr.SendMsg(data);
            // Registers MSG_S2C_SyncMagicArrayConfig as the reply message to wait for after the
            // request is sent.
            LoveDance.Client.Logic.Loading.MsgWaitMgr.StartWaiting(new LoveDance.Client.Network.GameMsgType[] { LoveDance.Client.Network.GameMsgType.MSG_S2C_SyncMagicArrayConfig });
        }
        else
        {
            this.ShowErrorTips();
        }
    }

    void SwitchToLobby(LobbyRoomType roomType)
    {
        this.OpenOtherUI(UIFlag.ui_lobby, roomType);
    }

    void SwitchToDanceGroup()
    {
        this.OpenOtherUI(UIFlag.ui_dancegrouphall, null);
    }

    void SwitchToCatTreasure()
    {
        // Picks the treasure type before requesting treasure info: BindMBTreasure when
        // IsOpenBindMB is true, otherwise MoneyTreasure. The request is sent in both cases.
        if (LoveDance.Client.Logic.CatTreasure.CatTreasureData.IsOpenBindMB)
        {
            LoveDance.Client.Logic.CatTreasure.CatTreasureData.TreasureType = CatTreasureType.BindMBTreasure;
        }
        else
        {
            LoveDance.Client.Logic.CatTreasure.CatTreasureData.TreasureType = CatTreasureType.MoneyTreasure;
        }
        LoveDance.Client.Logic.CatTreasure.CatTreasureLogic.RequestTreasureInfo();
    }

    void SwitchToAmusement()
    {
        this.OpenOtherUI(UIFlag.ui_amusementhall, null);
    }

    void SwitchToActivity()
    {
        this.OpenOtherUI(UIFlag.ui_activity, null);
    }

    void SwitchToMall()
    {
        this.OpenOtherUI(UIFlag.ui_mall, null);
    }

    void SwitchToClothDecompose()
    {
        if (LoveDance.Client.Logic.ClothDecompose.ClothDecomposeData.IsOpen)
        {
            this.OpenOtherUI(UIFlag.ui_clothdecompose, null);
        }
        else
        {
            this.ShowErrorTips();
        }
    }

    void SwitchToLwStar()
    {
        // When the LWStar switch is off nothing happens. Unlike the other gated handlers, no error
        // tip is shown.
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.LWStar))
        {
            LoveDance.Client.Logic.LWStar.LWStarMsgSender.SendGetFameOfHallInfoReq();
        }
    }

    void SwitchToExchange()
    {
        // Both checks must pass: the item-reward activity must be open and the Exchange function
        // unlocked. The activity center then opens on that activity's tab.
        if (LoveDance.Client.Logic.Activity.AllActivityData.isOpened(ActivityType.Activity_ItemReward)
            && NewGuideData.GetUnlockState(UnlockFuncType.Exchange))
        {
            this.OnClickActivityCenter(ActivityType.Activity_ItemReward);
        }
        else
        {
            this.ShowErrorTips();
        }
    }

    void SwitchToCumulativeSpend()
    {
        // Same pattern as SwitchToExchange, using the spend-reward activity and the TotalConsume
        // unlock.
        if (LoveDance.Client.Logic.Activity.AllActivityData.isOpened(ActivityType.Activity_SpendReward)
            && NewGuideData.GetUnlockState(UnlockFuncType.TotalConsume))
        {
            this.OnClickActivityCenter(ActivityType.Activity_SpendReward);
        }
        else
        {
            this.ShowErrorTips();
        }
    }

    /// <summary>
    /// Scans m_AllActList for the first non-null entry whose type byte equals actType, then opens
    /// the activity center with that type and stops. If no entry matches, nothing opens and no tip
    /// is shown, even though the caller's checks passed.
    /// </summary>
    private void OnClickActivityCenter(ActivityType actType)
    {
        foreach (LoveDance.Client.Logic.Activity.AllActivityInfo allActivityInfo in LoveDance.Client.Logic.Activity.AllActivityData.m_AllActList)
        {
            // The list stores the activity type as a byte, so the enum is cast to byte before
            // comparing.
            if (allActivityInfo == null || allActivityInfo.m_ActivityType != (byte)actType)
                continue;

            ActCenWndParam param = new ActCenWndParam();
            param.m_ActType = (byte)actType;
            this.OpenOtherUI(UIFlag.ui_activitycenter, param);
            break;
        }
    }

    void SwitchToChildHome()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Child))
        {
            // Sends a GetHomeInfo request with no payload and names MSG_S2C_GetHomeInfoRes as the
            // expected reply. No screen is opened directly here.
            LoveDance.Client.Logic.MsgSender.SendMsg<LoveDance.Client.Network.Child.GameMsg_C2S_GetHomeInfo>(null, LoveDance.Client.Network.GameMsgType.MSG_S2C_GetHomeInfoRes);
        }
        else
        {
            ShowErrorTips();
        }
    }

    void SwitchToMagicWorkShop()
    {
        this.OpenOtherUI(UIFlag.ui_clotheffect, null);
    }

    void SwitchToRelationCircle()
    {
        this.OpenOtherUI(UIFlag.ui_friend, FriendType.FriendCircle);
    }

    void SwitchToLoveFund()
    {
        // All three conditions must hold: the LoveFund function switch, the platform flag and the
        // guide unlock. Only then is the fund request sent.
        if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(LoveDance.Client.Common.FunctionSwitch.LoveFund) &&
            LoveDance.Client.Logic.LoveFund.LoveFundData.IsPlatformOpen &&
            NewGuideData.GetUnlockState(UnlockFuncType.LoveFund))
        {
            LoveDance.Client.Logic.LoveFund.LoveFundLogic.SendLoveFundRequest();
        }
        else
        {
            this.ShowErrorTips();
        }
    }

    void SwitchToMonthCard()
    {
        if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(LoveDance.Client.Common.FunctionSwitch.MonthCard) &&
            NewGuideData.GetUnlockState(UnlockFuncType.MonthCard))
        {
            // Opens the month card screen first, then records the opening in player settings,
            // keyed by the main player ID as a string.
            this.OpenOtherUI(UIFlag.ui_monthcard, null);
            LoveDance.Client.Data.Setting.PlayerSetting.OpenMonthCard(LoveDance.Client.Logic.CommonLogicData.MainPlayerID.ToString());
        }
        else
        {
            this.ShowErrorTips();
        }
    }

    void SwitchToMusicList()
    {
        // Sends the music list open query without any feature check.
        LoveDance.Client.Logic.MsgSender.SendMsg<LoveDance.Client.Network.MusicList.GameMsg_C2S_MusicList_QueryOpen>();
    }

    private void SwitchToClothDyeing()
    {
        if ( LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState( LoveDance.Client.Common.FunctionSwitch.ClothDyeing ) &&
            NewGuideData.GetUnlockState( UnlockFuncType.ClothDyeing ) )
        {
            this.OpenOtherUI( UIFlag.ui_dyeing, null );
        }
        else
        {
            this.ShowErrorTips();
        }
    }

    private void SwitchToStarLevel()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Starlevel) &&
            NewGuideData.GetUnlockState(UnlockFuncType.StarLevel))
        {
            this.OpenOtherUI(UIFlag.ui_starlevel, null);
        }
        else
        {
            this.ShowErrorTips();
        }
    }

    private void SwitchToDiamondLeague()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.DiamondLeague) &&
            NewGuideData.GetUnlockState(UnlockFuncType.DiamondLeague))
        {
            this.OpenOtherUI(UIFlag.ui_diamondleague, null);
        }
        else
        {
            this.ShowErrorTips();
        }
    }

    private void SwitchToSelectionGame()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.SelectionGame) &&
            NewGuideData.GetUnlockState(UnlockFuncType.SelectionGame))
        {
            this.OpenOtherUI(UIFlag.ui_selection, null);
        }
        else
        {
            this.ShowErrorTips();
        }
    }

    /// <summary>
    /// Every screen opened by this class goes through here. The target flag and extra data are
    /// passed to UIMgr.ShowUISync with ui_mishu in both the second and fourth arguments.
    /// </summary>
    private void OpenOtherUI(UIFlag flag, object exData)
    {
        UIMgr.ShowUISync(flag, UIFlag.ui_mishu, exData, UIFlag.ui_mishu);
    }

    private void ShowErrorTips()
    {
        // Looks up the localized text for the "Jump_Error" key and shows it in an OK box with no
        // callback. Every failed gate uses this same message.
        string strContent = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Jump_Error");
        TipsBoxControl.ShowOKTipsBox(strContent, null);
    }
}
