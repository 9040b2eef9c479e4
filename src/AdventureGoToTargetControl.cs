/*
 * Routes a JumpType chosen in the assistant screen (ui_adventure) to a handler that opens another
 * screen or starts a feature. GotoTarget looks up the handler in a lazily built static table and
 * runs it. Many handlers open a UI through OpenOtherUI. Others first check server function
 * switches, guide unlock states or activity data, and show the Jump_Error tip when a check fails.
 * A few send a network request instead of opening a UI directly. Handlers keep no state in this
 * class; they only read and write the static data classes they call.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Network;
using LoveDance.Client.Network.StarShow;
using LoveDance.Client.Logic.StarShow;
using LoveDance.Client.Network.LWStar;
using LoveDance.Client.Logic.LWStar;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Logic.CatTreasure;
using LoveDance.Client.Network.MagicArray;
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Logic.LoveFund;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Logic.Puzzle;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Logic.ClothDecompose;
using LoveDance.Client.Logic.Guide;

/// <summary>
/// 小助手传送副本控制类
/// </summary>
public class AdventureGoToTargetControl : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance and filled only once. Each entry is created from an instance
    /// method, so its delegate is bound to the instance whose JumpDic getter first ran.
    /// </summary>
    private static Dictionary<JumpType, Callback> s_JumpDic = null;
    private Dictionary<JumpType, Callback> JumpDic
    {
        get
        {
            // Built on first access. Dictionary.Add throws on a repeated key, so each JumpType may
            // be registered only once in this block.
            if(s_JumpDic == null)
            {
                s_JumpDic = new Dictionary<JumpType, Callback>();

                s_JumpDic.Add(JumpType.ActivityCenter, SwitchToActivity);
                s_JumpDic.Add(JumpType.AmusementHall, SwitchToAmusement);
                s_JumpDic.Add(JumpType.CatTreasure, SwitchToCatTreasure);
                s_JumpDic.Add(JumpType.DanceGroup, SwitchToDanceGroup);
                // Callback takes no arguments, so the two lobby targets wrap SwitchToLobby in
                // lambdas. DanceRoom passes NormalRoom and NewYearRoom passes LanternRoom.
                s_JumpDic.Add(JumpType.DanceRoom, delegate()
                {
                    SwitchToLobby(LobbyRoomType.NormalRoom);
                });
                s_JumpDic.Add(JumpType.MagicArray, SwitchToMagicArray);
                s_JumpDic.Add(JumpType.Mall, SwitchToMall);
                s_JumpDic.Add(JumpType.Puzzle, SwitchToPuzzle);
                s_JumpDic.Add(JumpType.Ranking, SwitchToRanking);
                s_JumpDic.Add(JumpType.Setting, SwitchToSetting);
                s_JumpDic.Add(JumpType.Tutorial, SwitchToTutorial);
                s_JumpDic.Add(JumpType.WeekGoal, SwitchToSevenGoal);
                s_JumpDic.Add(JumpType.WeekReward, SwitchToSevenReward);
                s_JumpDic.Add(JumpType.SignIn, SwitchToSignIn);
                s_JumpDic.Add(JumpType.StarShow, SwitchToStarShow);
                s_JumpDic.Add(JumpType.VIP, SwitchToVIP);
                s_JumpDic.Add(JumpType.Wedding, SwitchToWedding);
                s_JumpDic.Add(JumpType.Welfare, SwitchToWelfare);
                s_JumpDic.Add(JumpType.World, SwitchToWorld);

                s_JumpDic.Add(JumpType.StarShowMall, SwitchToStarShowMall);
                s_JumpDic.Add(JumpType.SpecialMall, SwitchToSpecialMall);
                s_JumpDic.Add(JumpType.LanternMall, SwitchToLanternMall);
                s_JumpDic.Add(JumpType.DanceGroupMall, SwitchToDancGroupMall);
                s_JumpDic.Add(JumpType.NewYearRoom, delegate()
                {
                    SwitchToLobby(LobbyRoomType.LanternRoom);
                }); 
                s_JumpDic.Add(JumpType.CostumeDecompose, SwitchToClothDecompose);
                s_JumpDic.Add(JumpType.LWStar, SwitchToLwStar);
                s_JumpDic.Add(JumpType.Exchange, SwitchToExchange);
                s_JumpDic.Add(JumpType.Baby, SwitchToChildHome);
                s_JumpDic.Add(JumpType.CumuConsume, SwitchToCumulativeSpend);

                s_JumpDic.Add(JumpType.MagicClothWorkshop, SwitchToMagicWorkShop);
                s_JumpDic.Add(JumpType.RelationCircle, SwitchToRelationCircle);
                s_JumpDic.Add(JumpType.LoveFund, SwitchToLoveFund);
                s_JumpDic.Add(JumpType.MonthCard, SwitchToMonthCard);
                s_JumpDic.Add(JumpType.MusicList, SwitchToMusicList);
                s_JumpDic.Add(JumpType.ClothColouring, SwitchToClothDyeing);
                s_JumpDic.Add(JumpType.StarLevel, SwitchToStarLevel);
                s_JumpDic.Add(JumpType.DrumOfLove, SwitchToDiamondLeague);
                s_JumpDic.Add(JumpType.SelectionGame, SwitchToSelectionGame);

            }
            return s_JumpDic;
        }
    }

    /// <summary>
    /// 根据目标跳转实施跳转
    /// </summary>
    /// <param name="jumpTarget">目标UI</param>
    public void GotoTarget(JumpType jumpTarget)
    {
        Dictionary<JumpType, Callback> jumpDic = this.JumpDic;
        // A JumpType with no entry falls through silently, with no error tip.
        if (jumpDic != null && jumpDic.ContainsKey(jumpTarget))
        {
            Callback jumpFunc = jumpDic[jumpTarget];
            if (jumpFunc != null)
            {
                jumpFunc();
            }
        }
    }

    /// <summary>
    /// 跳转商品-舞团
    /// </summary>
    void SwitchToDancGroupMall()
    {
		OpenOtherUI(UIFlag.ui_dancegroupshop, null); 
    }

    /// <summary>
    /// 跳转商城-元宵
    /// </summary>
    void SwitchToLanternMall()
    {
        OpenOtherUI(UIFlag.ui_lanternshop, null); 
    }

    /// <summary>
    /// 跳转商品-特卖
    /// </summary>
    void SwitchToSpecialMall()
    {
        OpenOtherUI(UIFlag.ui_specialmall, null); 
    }

    /// <summary>
    /// 跳转商品-明星
    /// </summary>
    void SwitchToStarShowMall()
    {
        OpenOtherUI(UIFlag.ui_starshow_mall, null); 
    }


    /// <summary>
    /// 跳转世界地图
    /// </summary>
    void SwitchToWorld()
    {
		OpenOtherUI (UIFlag.ui_world, null); 
    }

    /// <summary>
    /// 跳转福利
    /// </summary>
    void SwitchToWelfare()
    {
		OpenOtherUI (UIFlag.ui_welfare, null);
	 }
	 /// <summary>
	 /// 跳转婚庆
	 /// </summary>
    void SwitchToWedding()
    {
		OpenOtherUI (UIFlag.ui_weddinghall, null); 
    }

    /// <summary>
    /// 跳转VIP
    /// </summary>
    void SwitchToVIP()
    {
		// Unlike most targets, VIP passes true as the extra data for the opened UI.
		OpenOtherUI (UIFlag.ui_vip, true); 
    }

    /// <summary>
    /// 拉取明星秀认证信息
    /// </summary>
    void SwitchToStarShow()
    {
		// Opens no UI here; it only sends the headline request through StarShowMsgSender.
		StarShowMsgSender.SendHeadlineMsg ();   
    }

    /// <summary>
    /// 跳转今天,请求签到界面
    /// </summary>
    void SwitchToSignIn()
    {
		OpenOtherUI (UIFlag.ui_signin, null); 
    }

    /// <summary>
    /// 跳转7天豪礼,检测是否开启 
    /// </summary>
    void SwitchToSevenReward() 
    {
        // The null check guards the read of m_bIsOpen. Missing data is treated the same as a
        // closed event, and shows the error tip.
        if (null != AllActivityData.m_FresherRewardDataInfo && AllActivityData.m_FresherRewardDataInfo.m_bIsOpen)
		{
			OpenOtherUI (UIFlag.ui_fresherreward, null); 
		}
		else
		{
            ShowErrorTips();
		} 
    }

    /// <summary>
    /// 跳转7天目标,检测是否开启 
    /// </summary>
    void SwitchToSevenGoal()
    {
        // Reads only the static open flag; no null check is needed because the member is read
        // through the FresherQuestData type itself.
        if (FresherQuestData.m_bIsOpen)
		{
			OpenOtherUI (UIFlag.ui_fresherquest, null); 
		}
		else
		{
            ShowErrorTips();
		} 
    }
	 
    /// <summary>
    /// 跳转小提示
    /// </summary>
    void SwitchToTutorial()
    {
        // Tutorial and Setting open the same ui_allgamesetting window; SettingType.Guide is passed
        // as extra data here, while Setting passes null.
        OpenOtherUI(UIFlag.ui_allgamesetting, SettingType.Guide); 
    }

    /// <summary>
    /// 跳转设置界面 
    /// </summary>
    void SwitchToSetting()
    {
		OpenOtherUI (UIFlag.ui_allgamesetting, null); 
    }

    /// <summary>
    /// 跳转排行榜
    /// </summary>
    void SwitchToRanking()
    {
		OpenOtherUI (UIFlag.ui_ranking, null); 
    }

    /// <summary>
    /// 跳转益智答题,检测是否开启  
    /// </summary>
    void SwitchToPuzzle()
    {
        if (PuzzleData.m_PuzzleOpen)
        {
            OpenOtherUI(UIFlag.ui_puzzle, null); 
        }
        else
        {
            ShowErrorTips();
        }
    }

    /// <summary>
    /// 跳转神秘之阵,检测是否开启
    /// </summary>
    void SwitchToMagicArray()
    {
		// Gated only by the server function switch. When the switch is on, an analytics event is
		// sent, then the config request, and then a wait is started for the matching sync reply.
		if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState (FunctionSwitch.MagicArray))
		{
			GlobalFunc.SendUmengEventName("xingyun_mf");
			GameMsg_C2S_RequestMagicArrayConfig msg = new GameMsg_C2S_RequestMagicArrayConfig();
			NetworkMgr.SendMsg(msg);
			
			// Started after the request is sent, with MSG_S2C_SyncMagicArrayConfig as the awaited
			// reply type.
			MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_SyncMagicArrayConfig);
		}
		else
		{
            ShowErrorTips();
		} 
    }
	 
    /// <summary>
    /// 跳转舞蹈房间
    /// </summary>
    void SwitchToLobby(LobbyRoomType roomType)
    {
		OpenOtherUI (UIFlag.ui_lobby, roomType); 
    }

    /// <summary>
    /// 跳转舞团
    /// </summary>
    void SwitchToDanceGroup()
    {
		OpenOtherUI (UIFlag.ui_dancegrouphall, null); 
    }

    /// <summary>
    /// 跳转猫猫淘宝
    /// </summary>
    void SwitchToCatTreasure()
    {
        // The treasure type is chosen from IsOpenBindMB and stored in CatTreasureData before
        // RequestTreasureInfo is called. No open check or error tip applies to this target.
        if (CatTreasureData.IsOpenBindMB)
        {
            CatTreasureData.TreasureType = CatTreasureType.BindMBTreasure;
        }
        else
        {
            CatTreasureData.TreasureType = CatTreasureType.MoneyTreasure;
        }
        CatTreasureLogic.RequestTreasureInfo();
    }

    /// <summary>
    /// 跳转娱乐殿堂
    /// </summary>
    void  SwitchToAmusement()
    {
		OpenOtherUI (UIFlag.ui_amusementhall, null); 
    }

    /// <summary>
    /// 跳转活动大厅
    /// </summary>
    void SwitchToActivity()
    {
		OpenOtherUI (UIFlag.ui_activity, null); 
    }

    /// <summary>
    /// 跳转商城
    /// </summary>
    void SwitchToMall()
    {
		OpenOtherUI (UIFlag.ui_mall, null); 
    }

    /// <summary>
    /// 跳转舞服分解页面
    /// </summary>
    void SwitchToClothDecompose()
    {
        // Only the static IsOpen flag gates the decompose window; when it is false the player gets
        // the shared Jump_Error tip.
        if (ClothDecomposeData.IsOpen)
        {
            OpenOtherUI(UIFlag.ui_clothdecompose, null);
        }
        else
        {
            ShowErrorTips();
        }
    }

    /// <summary>
    /// 跳轉明星大會
    /// </summary>
    void SwitchToLwStar()
    {
        // When this switch is off, nothing happens and no error tip is shown, unlike the other
        // gated targets.
        if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.LWStar))
        {
            LWStarMsgSender.SendGetFameOfHallInfoReq();
        }
    }

    /// <summary>
    /// 跳转兑换页面
    /// </summary>
    void SwitchToExchange()
    {
        // Both conditions must hold: the ItemReward activity is open and the guide has unlocked
        // Exchange. Otherwise the error tip is shown.
        if (AllActivityData.isOpened(ActivityType.Activity_ItemReward) && NewGuideData.GetUnlockState(UnlockFuncType.Exchange))
        {
            OnClickActivityCenter(ActivityType.Activity_ItemReward);
        }
        else
        {
            ShowErrorTips();
        }
    }

    /// <summary>
    /// 跳转累积消耗界面
    /// </summary>
    void SwitchToCumulativeSpend()
    {
        // Same pattern as Exchange, using the SpendReward activity and the TotalConsume unlock.
        if (AllActivityData.isOpened(ActivityType.Activity_SpendReward) && NewGuideData.GetUnlockState(UnlockFuncType.TotalConsume))
        {
            this.OnClickActivityCenter(ActivityType.Activity_SpendReward);            
        }
        else
        {
            ShowErrorTips();
        }
    }

    /// <summary>
    /// Scans AllActivityData.m_AllActList for the first non-null entry whose byte m_ActivityType
    /// equals actType. It opens the activity center with an ActCenWndParam carrying that type, then
    /// stops. If no entry matches, nothing opens and no tip is shown, even though the callers'
    /// isOpened checks passed.
    /// </summary>
    void OnClickActivityCenter(ActivityType actType)
    {
        for (int index = 0; index < AllActivityData.m_AllActList.Count; index++)
        {
            AllActivityInfo actInfo = AllActivityData.m_AllActList[index];
            // The enum is cast to byte because m_ActivityType is compared as a byte.
            if (actInfo != null && actInfo.m_ActivityType == (byte)actType)
            {
                // A new parameter object is built for each open, carrying only the activity type.
                ActCenWndParam actParam = new ActCenWndParam();
                actParam.m_ActType = (byte)actType;
                OpenOtherUI(UIFlag.ui_activitycenter, actParam);
                break;
            }
        }
    }

    /// <summary>
    /// 跳转学宝宝
    /// </summary>
    void SwitchToChildHome()
    {
        if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Child))
        {
            // Sends GetHomeInfo with null as the message argument and names MSG_S2C_GetHomeInfoRes
            // as the expected reply type.
            MsgSender.SendMsg<GameMsg_C2S_GetHomeInfo>(null, GameMsgType.MSG_S2C_GetHomeInfoRes);
        }
        else
        {
            ShowErrorTips(); 
        }
    }

    /// <summary>
    /// 魔幻舞装坊
    /// </summary>
    void SwitchToMagicWorkShop()
    {
        OpenOtherUI(UIFlag.ui_clotheffect, null);
    }

    /// <summary>
    /// 關係圈
    /// </summary>
    void SwitchToRelationCircle()
    {
        // Opens the friend window with FriendType.FriendCircle as extra data, selecting the circle
        // view.
        OpenOtherUI(UIFlag.ui_friend, FriendType.FriendCircle);
    }

    /// <summary>
    /// 觸發愛心基金
    /// </summary>
    void SwitchToLoveFund()
    {
        // All three checks must pass: the server switch, the platform flag in LoveFundData, and
        // the guide unlock. The fund request is sent only then.
        if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.LoveFund) && LoveFundData.IsPlatformOpen && NewGuideData.GetUnlockState(UnlockFuncType.LoveFund))
        {
            LoveFundLogic.SendLoveFundRequest();     
        }
        else
        {
            ShowErrorTips();
        }
    }

    /// <summary>
    /// 觸發月卡
    /// </summary>
    void SwitchToMonthCard()
    {
        if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.MonthCard) && NewGuideData.GetUnlockState(UnlockFuncType.MonthCard))
        {
            // The window is opened first. PlayerSetting.OpenMonthCard is then called with the main
            // player's ID converted to a string.
            OpenOtherUI(UIFlag.ui_monthcard, null);
            PlayerSetting.OpenMonthCard(CommonLogicData.MainPlayerID.ToString());
        }
        else
        {
            ShowErrorTips();
        }
    }

    /// <summary>
    /// 音樂大賽
    /// </summary>
    void SwitchToMusicList()
    {
        // No switch or unlock check is made here. Only the open-state query is sent.
        MsgSender.SendMsg<GameMsg_C2S_MusicList_QueryOpen>();
    }

    /// <summary>
    /// 服装染色
    /// </summary>
    void SwitchToClothDyeing()
    {
        // The dyeing, star level, diamond league and selection game targets all follow one
        // pattern: open their UI only when both the server switch and the guide unlock hold,
        // otherwise show the error tip.
        if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ClothDyeing) && NewGuideData.GetUnlockState(UnlockFuncType.ClothDyeing))
        {
            OpenOtherUI(UIFlag.ui_dyeing, null);
        }
        else
        {
            ShowErrorTips();
        }
    }

    /// <summary>
    /// 星级
    /// </summary>
    void SwitchToStarLevel()
    {
        if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Starlevel) && NewGuideData.GetUnlockState(UnlockFuncType.StarLevel))
        {
            OpenOtherUI(UIFlag.ui_starlevel, null);
        }
        else
        {
            ShowErrorTips();
        }
    }

    /// <summary>
    /// 爱心鼓
    /// </summary>
    void SwitchToDiamondLeague()
    {
        if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.DiamondLeague) && NewGuideData.GetUnlockState(UnlockFuncType.DiamondLeague))
        {
            OpenOtherUI(UIFlag.ui_diamondleague, null);
        }
        else
        {
            ShowErrorTips();
        }
    }
    /// <summary>
    /// 猜歌赢大奖
    /// </summary>
    void SwitchToSelectionGame()
    {
        if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.SelectionGame) && NewGuideData.GetUnlockState(UnlockFuncType.SelectionGame))
        {
            OpenOtherUI(UIFlag.ui_selection, null);
        }
        else
        {
            ShowErrorTips();
        }
    }
    /// <summary>
    /// 小助手界面隐藏，并打开其他界面
    /// </summary>
    private void OpenOtherUI(UIFlag flag, object exData)
    {
        // Shared by every handler that opens a UI. It calls UIMgr.ShowUISync with the target flag
        // and exData, passing ui_adventure in both the second and fourth positions.
        UIMgr.ShowUISync(flag, UIFlag.ui_adventure, exData, UIFlag.ui_adventure);       
    }

    /// <summary>
    ///  显示错误提示框
    /// </summary>
    private void ShowErrorTips()
    {
        // Looks up the text under the "Jump_Error" key. It is shown in an OK-only box with no
        // callback, so the player simply stays on the current screen.
        string tips = SystemTips.GetTipsContent("Jump_Error");
        TipsBoxControl.ShowOKTipsBox(tips, null);
    }
}
