/*
 * Turns a JumpType value into navigation to a game screen or feature. GotoTarget looks the value
 * up in a table built on first use and runs the bound action. Most actions open a UI through
 * OpenOtherUI, passing this component's m_PreUIFlag and sometimes extra data such as a room type,
 * setting type or friend type. Others send a network request instead of opening anything here.
 * Many actions first check a function switch, an open flag or an unlock state, and show the shared
 * "Jump_Error" tip box when the check fails.
 */
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Network.MagicArray;
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Network.SystemSetting;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Logic.CatTreasure;
using LoveDance.Client.Logic.ClothDecompose;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic.LoveFund;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Logic.LWStar;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Logic.Puzzle;
using LoveDance.Client.Logic.StarShow;
using LoveDance.Client.Data.Tips;

public class GlobUI_GoToTargetControl : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    private UIFlag m_PreUIFlag;
    #endregion

    #region Private
    /// <summary>
    /// The table is built per instance, so its delegates are bound to this instance and use its
    /// m_PreUIFlag.
    /// </summary>
    private Dictionary<JumpType, Callback> m_JumpDic = null;
    /// <summary>
    /// Built on first read. Dictionary.Add throws on a repeated key, so each JumpType may appear
    /// only once here. The lobby and lantern room entries both go to SwitchToLobby with different
    /// room types.
    /// </summary>
    private Dictionary<JumpType, Callback> JumpDic
    {
        get
        {
            if (null == m_JumpDic)
            {
                m_JumpDic = new Dictionary<JumpType, Callback>();
                m_JumpDic.Add(JumpType.SwitchUIToActivity, SwitchToActivity);
                m_JumpDic.Add(JumpType.SwitchUIToAmusement, SwitchToAmusement);
                m_JumpDic.Add(JumpType.SwitchUIToCatTreasure, SwitchToCatTreasure);
                m_JumpDic.Add(JumpType.SwitchUIToDanceGroup, SwitchToDanceGroup);
                m_JumpDic.Add(JumpType.SwitchUIToLobby, () => { SwitchToLobby(LobbyRoomType.NormalRoom); });
                m_JumpDic.Add(JumpType.SwitchUIToMagicArray, SwitchToMagicArray);
                m_JumpDic.Add(JumpType.SwitchUIToMall, SwitchToMall);
                m_JumpDic.Add(JumpType.SwitchUIToPuzzle, SwitchToPuzzle);
                m_JumpDic.Add(JumpType.SwitchUIToRanking, SwitchToRanking);
                m_JumpDic.Add(JumpType.SwitchUIToSetting, SwitchToSetting);
                m_JumpDic.Add(JumpType.SwitchUIToTutorial, SwitchToTutorial);
                m_JumpDic.Add(JumpType.SwitchUIToSevenGoal, SwitchToSevenGoal);
                m_JumpDic.Add(JumpType.SwitchUIToSevenReward, SwitchToSevenReward);
                m_JumpDic.Add(JumpType.SwitchUIToSignIn, SwitchToSignIn);
                m_JumpDic.Add(JumpType.SwitchUIToStarShow, SwitchToStarShow);
                m_JumpDic.Add(JumpType.SwitchUIToVIP, SwitchToVIP);
                m_JumpDic.Add(JumpType.SwitchUIToWedding, SwitchToWedding);
                m_JumpDic.Add(JumpType.SwitchUIToWelfare, SwitchToWelfare);
                m_JumpDic.Add(JumpType.SwitchUIToWorld, SwitchToWorld);
                m_JumpDic.Add(JumpType.SwitchUIToStarShowMall, SwitchToStarShowMall);
                m_JumpDic.Add(JumpType.SwitchUIToSpecialMall, SwitchToSpecialMall);
                m_JumpDic.Add(JumpType.SwitchUIToLanternMall,SwitchToLanternMall);
                m_JumpDic.Add(JumpType.SwitchUIToDancGroupMall,SwitchToDancGroupMall);
                m_JumpDic.Add(JumpType.SwitchUIToLanternRoom, () => { SwitchToLobby(LobbyRoomType.LanternRoom); });
                //增量玩法跳转
                m_JumpDic.Add(JumpType.SwitchUIToClothDecompose,SwitchToClothDecompose);
                m_JumpDic.Add(JumpType.SwitchUIToLwStar,SwitchToLwStar);
                //补充活动跳转
                m_JumpDic.Add(JumpType.SwitchUIToExchange, SwitchToExchange);
                m_JumpDic.Add(JumpType.SwitchUIToChildHome, SwitchToChildHome);
                m_JumpDic.Add(JumpType.SwitchUIToCumulativeSpend, SwitchToCumulativeSpend);
                m_JumpDic.Add(JumpType.SwitchUIToMagicWorkChop, SwitchToMagicWorkShop);
                m_JumpDic.Add(JumpType.SwitchUIToRelationCircle, SwitchToRelationCircle);
                m_JumpDic.Add(JumpType.SwitchUIToLoveFund,SwitchToLoveFund);
                m_JumpDic.Add(JumpType.SwitchUIToMonthCard,SwitchToMonthCard);
                m_JumpDic.Add(JumpType.SwitchUIToMusicList,SwitchToMusicList);
                m_JumpDic.Add(JumpType.SwitchUIToClothDyeing,SwitchToClothDyeing);
                m_JumpDic.Add(JumpType.SwitchUIToStarLevel,SwitchToStarLevel);
				m_JumpDic.Add(JumpType.SwitchUIToDiamondLeague,SwitchToDiamondLeague);

                m_JumpDic.Add(JumpType.SwitchUIToSelection, SwitchToSelectionGame);
            }
            return m_JumpDic;
        }
    }
    #endregion

    #region API
    /// <summary>
    /// A type with no entry in the table does nothing and shows no tip.
    /// </summary>
    public void GotoTarget(JumpType jumpTarget)
    {
        var dic = JumpDic;
        if (dic != null)
        {
            if (dic.ContainsKey(jumpTarget))
            {
                var cb= dic[jumpTarget];
                if (cb != null)
                {
                    cb();
                }
            }
        }
    }


    private void SwitchToDancGroupMall()
    {
        OpenOtherUI(UIFlag.ui_dancegroupshop, null);
    }

    private void SwitchToLanternMall()
    {
        OpenOtherUI(UIFlag.ui_lanternshop, null);
    }

    private void SwitchToSpecialMall()
    {
        OpenOtherUI(UIFlag.ui_specialmall, null);
    }

    private void SwitchToStarShowMall()
    {
        OpenOtherUI(UIFlag.ui_starshow_mall, null);
    }

    private void SwitchToWorld()
    {
        OpenOtherUI(UIFlag.ui_world, null);
    }

    private void SwitchToWelfare()
    {
        OpenOtherUI(UIFlag.ui_welfare, null);
    }

    private void SwitchToWedding()
    {
        OpenOtherUI(UIFlag.ui_weddinghall, null);
    }
    private void SwitchToVIP()
    {
        // Unlike most jumps here, this passes true as extra data rather than null.
        OpenOtherUI(UIFlag.ui_vip, true);
    }

    private void SwitchToStarShow()
    {
        // Sends a request only; no UI is opened from here.
        StarShowMsgSender.SendHeadlineMsg();
    }

    private void SwitchToSignIn()
    {
        OpenOtherUI(UIFlag.ui_signin, null);
    }

    private void SwitchToSevenReward()
    {
        // The info object is null-checked first, so an unset fresher reward record falls through
        // to the error tip.
        if (AllActivityData.m_FresherRewardDataInfo != null && AllActivityData.m_FresherRewardDataInfo.m_bIsOpen)
        {
            OpenOtherUI(UIFlag.ui_fresherreward, null);
        }
        else
        {
            ShowErrorTips();
        }
    }

    private void SwitchToSevenGoal()
    {
        if (FresherQuestData.m_bIsOpen)
        {
            OpenOtherUI(UIFlag.ui_fresherquest, null);
            return;
        }
        ShowErrorTips();
    }

    private void SwitchToTutorial()
    {
        // Tutorial and settings open the same UI; the Guide setting type passed as extra data is
        // the only difference.
        OpenOtherUI(UIFlag.ui_allgamesetting, SettingType.Guide);
    }

    private void SwitchToSetting()
    {
        OpenOtherUI(UIFlag.ui_allgamesetting, null);
    }

    private void SwitchToRanking()
    {
        OpenOtherUI(UIFlag.ui_ranking, null);
    }

    private void SwitchToPuzzle()
    {
        if (PuzzleData.m_PuzzleOpen)
        {
            OpenOtherUI(UIFlag.ui_puzzle, null);
            return;
        }
        ShowErrorTips();
    }

    private void SwitchToMagicArray()
    {
        // With the switch on, the config is requested and MsgWaitMgr waits for
        // MSG_S2C_SyncMagicArrayConfig. No UI is opened here.
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.MagicArray))
        {
            GlobalFunc.SendUmengEventName("xingyun_mf");
            GameMsg_C2S_RequestMagicArrayConfig msg = new GameMsg_C2S_RequestMagicArrayConfig();
            NetworkMgr.SendMsg(msg);
            MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_SyncMagicArrayConfig);
        }
        else
        {
            ShowErrorTips();
        }
    }

    private void SwitchToLobby(LobbyRoomType roomType)
    {
        // The room type is passed as the lobby's extra data, which is how the normal and lantern
        // room entries differ.
        OpenOtherUI(UIFlag.ui_lobby, roomType);
    }

    private void SwitchToDanceGroup()
    {
        OpenOtherUI(UIFlag.ui_dancegrouphall, null);
    }

    private void SwitchToCatTreasure()
    {
        //打开最新开放的神猫宝藏
        if (CatTreasureData.IsOpenBindMB)
        {
            CatTreasureData.TreasureType = CatTreasureType.BindMBTreasure;
        }
        else
        {
            CatTreasureData.TreasureType = CatTreasureType.MoneyTreasure;
        }

        // TreasureType is set on both branches before the request, preferring the bind-MB treasure
        // whenever it is open.
        CatTreasureLogic.RequestTreasureInfo();
    }

    private void SwitchToAmusement()
    {
        OpenOtherUI(UIFlag.ui_amusementhall, null);
    }

    private void SwitchToActivity()
    {
        OpenOtherUI(UIFlag.ui_activity, null);
    }

    private void SwitchToMall()
    {
        OpenOtherUI(UIFlag.ui_mall, null);
    }

    private void SwitchToClothDecompose()
    {
        if (ClothDecomposeData.IsOpen)
        {
            OpenOtherUI(UIFlag.ui_clothdecompose, null);
        }
        else
        {
            ShowErrorTips();
        }
    }

    private void SwitchToLwStar()
    {
        // When the switch is off, this jump does nothing and shows no tip, unlike the other gated
        // jumps in this class.
        if(SystemManager.SysMgr.GetFunctionState(FunctionSwitch.LWStar))
        {
            LWStarMsgSender.SendGetFameOfHallInfoReq();
        }
    }

    private void SwitchToExchange()
    {
        // The activity must be open and the guide unlock granted. Even then, OnClickActivityCenter
        // opens nothing unless the activity list holds an entry of that type.
        if (AllActivityData.isOpened(ActivityType.Activity_ItemReward) && NewGuideData.GetUnlockState(UnlockFuncType.Exchange))
        {
            OnClickActivityCenter(ActivityType.Activity_ItemReward);
        }
        else
        {
            ShowErrorTips();
        }
    }

    private void SwitchToCumulativeSpend()
    {
        if (AllActivityData.isOpened(ActivityType.Activity_SpendReward) && NewGuideData.GetUnlockState(UnlockFuncType.TotalConsume))
        {
            OnClickActivityCenter(ActivityType.Activity_SpendReward);
        }
        else
        {
            ShowErrorTips();
        }
    }

    /// <summary>
    /// Opens the activity center with the given type in ActCenWndParam, once the list contains a
    /// matching activity. The break stops after the first match, so only one window request is
    /// made. With no match nothing is shown, not even the error tip.
    /// </summary>
    private void OnClickActivityCenter(ActivityType actType)
    {
        foreach (AllActivityInfo act in AllActivityData.m_AllActList)
        {
            if (act != null && act.m_ActivityType == (byte)actType)
            {
                ActCenWndParam param = new ActCenWndParam();
                param.m_ActType = (byte)actType;
                OpenOtherUI(UIFlag.ui_activitycenter, param);
                break;
            }
        }
    }

    private void SwitchToChildHome()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Child))
        {
            MsgSender.SendMsg<GameMsg_C2S_GetHomeInfo>(null,GameMsgType.MSG_S2C_GetHomeInfoRes);
        }
        else
        {
            ShowErrorTips();
        }
    }

    private void SwitchToMagicWorkShop()
    {
        OpenOtherUI(UIFlag.ui_clotheffect,null);
    }

    private void SwitchToRelationCircle()
    {
        OpenOtherUI(UIFlag.ui_friend,FriendType.FriendCircle);
    }

    private void SwitchToLoveFund()
    {
        // All three checks must pass: function switch, platform flag and guide unlock. The request
        // is then sent instead of opening a UI here.
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.LoveFund) && LoveFundData.IsPlatformOpen && NewGuideData.GetUnlockState(UnlockFuncType.LoveFund))
        {
            LoveFundLogic.SendLoveFundRequest();
        }
        else
        {
            ShowErrorTips();
        }
    }

    private void SwitchToMonthCard()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.MonthCard) && NewGuideData.GetUnlockState(UnlockFuncType.MonthCard))
        {
            OpenOtherUI(UIFlag.ui_monthcard,null);
            // After the UI is opened, the month card is recorded in PlayerSetting under the main
            // player's ID as a string.
            PlayerSetting.OpenMonthCard(CommonLogicData.MainPlayerID.ToString());
        }
        else
        {
            ShowErrorTips();
        }
    }

    private void SwitchToMusicList()
    {
        // Sent without any open check; no UI is opened here.
        MsgSender.SendMsg<GameMsg_C2S_MusicList_QueryOpen>();
    }

    private void SwitchToClothDyeing()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ClothDyeing) && NewGuideData.GetUnlockState(UnlockFuncType.ClothDyeing))
        {
            OpenOtherUI(UIFlag.ui_dyeing,null);
        }
        else
        {
            ShowErrorTips();
        }
    }

    private void SwitchToStarLevel()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Starlevel) && NewGuideData.GetUnlockState(UnlockFuncType.StarLevel))
        {
            OpenOtherUI(UIFlag.ui_starlevel,null);
        }
        else
        {
            ShowErrorTips();
        }
    }

	private void SwitchToDiamondLeague()
	{
		if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.DiamondLeague) && NewGuideData.GetUnlockState(UnlockFuncType.DiamondLeague))
		{
            OpenOtherUI(UIFlag.ui_diamondleague, null);
		}
		else
		{
			ShowErrorTips();
		}
	}

    private void SwitchToSelectionGame()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.SelectionGame) && NewGuideData.GetUnlockState(UnlockFuncType.SelectionGame))
        {
            OpenOtherUI(UIFlag.ui_selection, null);
        }
        else
        {
            ShowErrorTips();
        }
    }
    #endregion

    #region Utility

    /// <summary>
    /// Every UI jump goes through here. m_PreUIFlag fills both the second and fourth arguments of
    /// ShowUISync, so the same Inspector flag travels with each jump from this instance.
    /// </summary>
    private void OpenOtherUI(UIFlag flag, object exData)
    {
        UIMgr.ShowUISync(flag, m_PreUIFlag, exData, m_PreUIFlag);
    }
    /// <summary>
    /// Shared failure path for the gated jumps: the text comes from the "Jump_Error" tips entry and
    /// is shown in a box with an OK button.
    /// </summary>
    private void ShowErrorTips()
    {
        string sContent = SystemTips.GetTipsContent("Jump_Error");
        TipsBoxControl.ShowOKTipsBox(sContent);
    }
    #endregion
}
