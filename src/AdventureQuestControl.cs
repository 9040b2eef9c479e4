/*
 * Registers handlers in Start for adventure replies and for several feature-open replies, then
 * reacts by redrawing the quest grid, updating level and point data, or opening another UI stacked
 * over the adventure UI. RequestQuestInfo sends the query, and OnGetQuestInfo redraws the grid
 * from AdventureQuestData rather than from the message itself. The grid receives this component as
 * the controller of each AdventureQuestItem, so a row can set MusicListClicked before it jumps. A
 * later music-list open-state reply reads that flag to decide whether to open the list, then
 * clears it. Successful reward replies refresh points, ask for reward info, redraw the parent
 * control and, for quest rewards, re-query quest info.
 */
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Adventure;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Adventure;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic.LoveFund;
using LoveDance.Client.Logic.MagicArray;

public class AdventureQuestControl : NetMonoBehaviour, IUpdatePageHandler
{

    [SerializeField]
    private AdventureUIControl m_Control;

    [SerializeField]
    private OverlappedGrid m_QuestGrid;

    [SerializeField]
    private UIImageButton m_WeeklyBonusPointBoxBtn;

    [SerializeField]
    private UILabel m_WeeklyMaxPointLbl;

    [SerializeField]
    private UILabel m_EndTimeLbl;

    /// <summary>
    /// Set by AdventureQuestItem.OnClickJump, true only when the jump target is the music list, and
    /// cleared by every OnGetMusiclistOpenState call.
    /// </summary>
    bool m_MusicListClicked = false;

    public bool MusicListClicked
    {
        set { m_MusicListClicked = value; }
    }
    void Start()
    {
        // Each reply type is bound to one handler; the last five handlers open feature UIs with
        // ui_adventure as the parent and return target.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Adventure_RequestQuestInfoRes, OnGetQuestInfo);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Adventure_RequestGetQuestRewardRes, OnGetQuestRewardRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Adventure_RequestGetWeeklyBonusPointBoxRes, OnGetWeeklyBonusPointBox);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCatTreasureInfoSuc, OpenCatTreasureUI);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MusicList_QueryOpen, OnGetMusiclistOpenState);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_InvestorReceiveStateResult, UpdateReceiveState);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncMagicArrayConfig, OnSyncMagicArrayConfig);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetHomeInfoRes, OnGetHomeInfoRes);
    }

    public void RequestQuestInfo()
    {
        LoveDance.Client.Network.Adventure.GameMsg_C2S_Adventure_RequestQuestInfo reqMsg = new GameMsg_C2S_Adventure_RequestQuestInfo();
        NetworkMgr.SendMsg(reqMsg);
    }

    public void InitUI()
    {
        //主题显示信息
        string MaxPointStr = SystemTips.GetTipsContent("Adventure_WeeklyMaxPoint", AdventureActivityData.AdventureActivityInfo.m_nMaxWeeklyPoint);
        UIUtils.LabelShow(m_WeeklyMaxPointLbl, MaxPointStr);

        //设置结束时间
        string EndStr = SystemTips.GetTipsContent("Adventure_EndTime", CommonFunc.GetActivityDateTime(CommonFunc.GetDateTimeByUnsignedInt32From1970(AdventureData.m_WeeklyEndTime)));
        UIUtils.LabelShow(m_EndTimeLbl, EndStr);

        // The box button is enabled only while the status is NeedGet; OnGetWeeklyBonusPointBox
        // disables it after a successful claim.
        UIUtils.SetButtonEnable(m_WeeklyBonusPointBoxBtn, AdventureData.m_PlayerInfo.m_nWeeklyBonusStatus == WeeklyBonusBoxState.NeedGet);
    }

    //任务信息返回
    void OnGetQuestInfo(GameMsgBase msg)
    {
        LoveDance.Client.Network.Adventure.GameMsg_S2C_Adventure_RequestQuestInfoRes resMsg = msg as LoveDance.Client.Network.Adventure.GameMsg_S2C_Adventure_RequestQuestInfoRes;
        // The cast yields null for any other message type; in that case nothing is redrawn.
        if (resMsg != null)
        {
            RefreshGrid();
        }
    }

    //领取奖励返回
    void OnGetQuestRewardRes(GameMsgBase msg)
    {
        LoveDance.Client.Network.Adventure.GameMsg_S2C_Adventure_RequestGetQuestRewardRes resMsg = msg as LoveDance.Client.Network.Adventure.GameMsg_S2C_Adventure_RequestGetQuestRewardRes;
        if (resMsg != null)
        {
            // Zero means success; any other code picks a tip key built from the code, e.g. error 3
            // reads "EAdventureGetQuestRewardError_3".
            if (resMsg.m_nError == 0)
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Adventure_GetBonusPoint", resMsg.m_nAddPoint), null);
                AdventureData.RefreshLevelAndPoint(resMsg.m_nLevel, resMsg.m_nBonusPoint);
                // After the new level and points are stored, reward info is requested and the
                // parent UI redrawn; RequestQuestInfo then makes OnGetQuestInfo redraw the rows
                // with their new states.
                LoveDance.Client.Logic.MsgSender.SendMsg<GameMsg_C2S_Adventure_RequestRewardInfo>();
                m_Control.InitUI();
                RequestQuestInfo();
            }
            else
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(string.Format("EAdventureGetQuestRewardError_{0}", resMsg.m_nError)), null);
            }
        }
    }

    void OnGetWeeklyBonusPointBox(GameMsgBase msg)
    {
        LoveDance.Client.Network.Adventure.GameMsg_S2C_RequestGetWeeklyBonusPointBoxRes resMsg = msg as LoveDance.Client.Network.Adventure.GameMsg_S2C_RequestGetWeeklyBonusPointBoxRes;
        if (resMsg != null)
        {
            if (resMsg.m_nError == 0)
            {
                AdventureData.RefreshLevelAndPoint(resMsg.m_nLevel, resMsg.m_nBonusPoint);
                LoveDance.Client.Logic.MsgSender.SendMsg<GameMsg_C2S_Adventure_RequestRewardInfo>();
                m_Control.InitUI();
                // The local status is set to AlreadyGet so a later InitUI keeps the button
                // disabled without another server reply.
                AdventureData.m_PlayerInfo.m_nWeeklyBonusStatus = WeeklyBonusBoxState.AlreadyGet;
                UIUtils.SetButtonEnable(m_WeeklyBonusPointBoxBtn, false);
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Adventure_GetWeeklyBonusPoint", resMsg.m_nAddPoint), null);
            }
            else
            {
                // The failure tip key is built from the error code in the same way as in
                // OnGetQuestRewardRes.
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(string.Format("EAdventureGetWeeklyBonusError_{0}", resMsg.m_nError)), null);
            }
        }
    }

    void OpenCatTreasureUI(GameMsgBase msg)
    {
        UIMgr.ShowUISync(UIFlag.ui_cattreasure, UIFlag.ui_adventure, null, UIFlag.ui_adventure);
    }

    void OnGetMusiclistOpenState(GameMsgBase Msg)
    {
        // The list opens or the not-open tip shows only when the request came from a quest jump;
        // other open-state replies only reset the flag.
        if (m_MusicListClicked)
        {
            if (NewGuideData.MusicListIsOpened())
            {
                UIMgr.ShowUISync(UIFlag.ui_musiclist, UIFlag.ui_adventure, null, UIFlag.ui_adventure);
            }
            else
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("MusicList_UnOpen"), null);
            }
        }
        // Reset on every reply, so a later reply not caused by a jump opens nothing.
        m_MusicListClicked = false;
    }

    void UpdateReceiveState(GameMsgBase msg)
    {
        UIMgr.ShowUISync(UIFlag.ui_lovefund, UIFlag.ui_adventure, null, UIFlag.ui_adventure);
        // The love fund UI is shown first, then its receive state is updated.
        LoveFundLogic.UpdateReceiveState();
    }


    void OnSyncMagicArrayConfig(GameMsgBase msg)
    {
        // The UI opens only when the synced config reports the feature as open; otherwise a tip is
        // shown.
        if (MagicArrayData.IsOpen)
        {
            UIMgr.ShowUISync(UIFlag.ui_magicarray, UIFlag.ui_adventure, null, UIFlag.ui_adventure);
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("MagicArray_NotOpen"), null);
        }
    }

    void OnGetHomeInfoRes(GameMsgBase msg)
    {
        UIMgr.ShowUISync(UIFlag.ui_childhome, UIFlag.ui_adventure, null, UIFlag.ui_adventure);
    }

    void RefreshGrid()
    {
        if (m_QuestGrid != null)
        {
            // This component is passed twice: as the row controller that
            // AdventureQuestItem.SetOverlappedItemCtrl stores, and as the page handler.
            m_QuestGrid.RefreshGrid(AdventureQuestData.AdventureQuestList, this, this);
        }
    }
    /// <summary>
    /// Walks every cached row object and clears the quest references of those that carry an
    /// AdventureQuestItem; each missing grid layer stops the walk silently.
    /// </summary>
    void ClearData()
    {
        AdventureQuestItem overlappedItem = null;
        if (m_QuestGrid != null && m_QuestGrid.Unit != null && m_QuestGrid.Unit.ItemMgr != null)
        {
            DragpanelItemCache<OverlappedItemBase> itemCache = m_QuestGrid.Unit.ItemMgr.ItemCache;
            if (itemCache != null)
            {
                for (int i = 0; i < itemCache.ItemList.Count; i++)
                {
                    overlappedItem = itemCache.ItemList[i].GetComponent<AdventureQuestItem>();
                    if (overlappedItem != null)
                    {
                        overlappedItem.ClearItemData();
                    }
                }
            }
        }
    }

    void OnClickWeeklyBonusPointBox()
    {
        LoveDance.Client.Network.Adventure.GameMsg_C2S_RequestGetWeeklyBonusPointBox msg = new LoveDance.Client.Network.Adventure.GameMsg_C2S_RequestGetWeeklyBonusPointBox();
        NetworkMgr.SendMsg(msg);
        // Waiting starts on the reply type that OnGetWeeklyBonusPointBox handles.
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_Adventure_RequestGetWeeklyBonusPointBoxRes);
    }
    #region IUpdatePageHandler 成员

    /// <summary>
    /// Page changes need no handling here, so the interface method is empty.
    /// </summary>
    public void OnUpdatePage(int curPage, int totalPage)
    {
    }

    #endregion
}
