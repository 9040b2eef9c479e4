/*
 * Shows one adventure quest as a row in the overlapped grid. InitItem takes an AdventureQuestInfo,
 * looks up the quest definition and local document by its ID, and RefreshItem fills the labels,
 * progress bar and buttons. Building the condition text also sums the done and required counts
 * that the progress bar then reads, so that step must come first. Button layout depends on quest
 * state, quest type and whether the player owns a suit. Clicks send a reward request, offer the
 * suit UI, or jump through AdventureGoToTargetControl after telling the owning
 * AdventureQuestControl whether the target is the music list.
 */
using System.Text;
using UnityEngine;
using LoveDance.Client.Data;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Adventure;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Logic.Adventure;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.MiShu;

public class AdventureQuestItem : OverlappedItemBase
{
    /// <summary>
    /// Y scale of the progress sprite at full completion; the scale is this length times the done
    /// ratio.
    /// </summary>
    [SerializeField]
    private float m_SpriteLength = 250.0f;
    [SerializeField]
    private UILabel m_QuestTitle;

    [SerializeField]
    private UILabel m_Condition;

    [SerializeField]
    private UILabel m_QuestType;

    [SerializeField]
    private UILabel m_CompleteCountLbl;

    [SerializeField]
    private UILabel m_Progress;

    [SerializeField]
    private UISprite m_ProgressSpreite;

    [SerializeField]
    private GameObject m_PregressObj;

    [SerializeField]
    private UILabel m_BonusCount;

    [SerializeField]
    private GameObject m_OpenQuestBtn;

    [SerializeField]
    private UIImageButton m_GetRewardBtn;

    [SerializeField]
    private UIImageButton m_JumpBtn;

    [SerializeField]
    private UILabel m_GetRewardLbl;

    [SerializeField]
    private UILabel m_CountLbl;

    [SerializeField]
    private AdventureGoToTargetControl m_GoToControl;

    AdventureQuestControl m_QuestControl;

    AdventureQuestInfo m_QuestInfo;

    LoveDance.Client.Data.MiShu.QuestItem m_CurQuestItem;

    LoveDance.Client.Data.MiShu.CQuestDocNew m_CurQuestDoc;

    /// <summary>
    /// Together with nRequireCount, summed over all conditions in GetQuestConditionString and read
    /// by SetProgressState; both are reset each time the text is built.
    /// </summary>
    float nCompleteCount;

    float nRequireCount;

    string m_ConfirmStr;

    JumpType JumpTarget
    {
        get
        {
            // With no quest info the target is None, so CanJump is false after ClearItemData.
            return m_QuestInfo != null ? m_QuestInfo.m_nJumpTarget : JumpType.None;
        }
    }

    public int QuestID
    {
        get
        {
            // Needs quest info from InitItem that ClearItemData has not since cleared.
            return m_QuestInfo.m_nQuestID;
        }
    }


        public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        // Keeps the controller passed in by AdventureQuestControl.RefreshGrid so OnClickJump can
        // set its music-list flag.
        m_QuestControl = ctrl as AdventureQuestControl;
    }

    public override void InitItem(object data)
    {
        m_QuestInfo = data as AdventureQuestInfo;
        // The ID is narrowed to ushort for both the definition and the local document lookups.
        m_CurQuestItem = QuestData.GetQuestByID((ushort)m_QuestInfo.m_nQuestID);
        m_CurQuestDoc = QuestData.GetLocalDataByID((ushort)m_QuestInfo.m_nQuestID);
        RefreshItem();
    }

    public override void DestroyItem()
    {

    }

    public override void RefreshItem()
    {
        if (m_QuestInfo != null)
        {
            UIUtils.LabelShow(m_QuestTitle, m_QuestInfo.m_nQuestName);
            // Must run before SetProgressState, because it sets the counts that the progress bar
            // uses.
            UIUtils.LabelShow(m_Condition, GetQuestConditionString(m_CurQuestDoc, m_CurQuestItem));
            // The key comes from the enum's integer value, e.g. type value 1 reads
            // "AdventureQuest_TypeName_1".
            UIUtils.LabelShow(m_QuestType, SystemTips.GetTipsContent("AdventureQuest_TypeName_" + (int)m_QuestInfo.m_nQuestType));
            UIUtils.LabelShow(m_BonusCount, m_QuestInfo.m_nBonusPoint);
            UIUtils.LabelShow(m_CompleteCountLbl, SystemTips.GetTipsContent("AdventureCompleteCount", m_QuestInfo.m_nFinishTimes, m_QuestInfo.m_nFreeCount));
            SetProgressState(m_CurQuestItem);
            SetBtnState(m_QuestInfo);
        }
    }

    //获取条件字符串
    string GetQuestConditionString(CQuestDocNew qDoc, LoveDance.Client.Data.MiShu.QuestItem qItem)
    {
        string questConditionString = string.Empty;
        var endchs = CompleteString.Instance.cs_End;
        var endallchs = CompleteString.Instance.cs_EndAll;
        var questcomp = qDoc.Complete;
        var sb_comp = new StringBuilder();
        nCompleteCount = 0;
        nRequireCount = 0;

        // Any prefix text for the whole condition set goes before the per-condition parts.
        sb_comp.Append(Quest_Uitl.PreGetCompleteString(questcomp, qItem));

        // Null conditions are skipped and add nothing to the text or the counts.
        foreach (var kvpair in questcomp)
        {
            IQuestComplete complete = kvpair.Value;
            if (complete != null)
            {
                sb_comp.Append(Quest_Uitl.GetCompleteString(complete, qItem));
                // Each condition part is followed by the end separator; trailing separators are
                // trimmed below and replaced by the closing text.
                sb_comp.Append(endchs);
                nCompleteCount += Quest_Uitl.GetCompleteCount(complete, qItem);
                nRequireCount += Quest_Uitl.GetTargetCount(complete,qItem);
            }
        }


        // With no prefix and no conditions the result stays empty, and no closing text is added.
        if (sb_comp.Length > 0)
        {
            // TrimEnd treats the separator's characters as a set and strips any run of them at the
            // end, e.g. "A" + end + "B" + end becomes "A" + end + "B" before endall is appended.
            questConditionString = sb_comp.ToString().TrimEnd(CompleteString.Instance.cs_End.ToCharArray());
            questConditionString += endallchs;
        }
        return questConditionString;
    }

    /// <summary>
    /// Called by AdventureQuestControl.ClearData; afterwards RefreshItem draws nothing until
    /// InitItem supplies new data.
    /// </summary>
    public void ClearItemData()
    {
        m_QuestInfo = null;
        m_CurQuestItem = null;
        m_CurQuestDoc = null;
        m_ConfirmStr = null;

        nCompleteCount = 0f;
        nRequireCount = 0f;
    }

    bool CanJump
    {
        get
        {
            return JumpTarget != JumpType.None;
        }
    }

    void SetBtnState(AdventureQuestInfo info)
    {
        if (info != null)
        {
            // Accepted and None hide the reward button; Normal quests show the jump button,
            // enabled only when a jump target exists, and Senior quests without a suit show the
            // open-quest button instead.
            if (info.m_nQuestState == AdventureQuestState.Accepted || info.m_nQuestState == AdventureQuestState.None)
            {

                UIUtils.SetActive(m_GetRewardBtn, false);
                if (m_QuestInfo.m_nQuestType == AdventureQuestType.Normal)
                {
                    UIUtils.SetActive(m_JumpBtn, true);
                    UIUtils.SetButtonEnable(m_JumpBtn, CanJump);
                    UIUtils.SetActive(m_OpenQuestBtn, false);
                }
                else if (m_QuestInfo.m_nQuestType == AdventureQuestType.Senior)
                {
                    if (AdventureData.m_PlayerInfo.m_nSuitType == SuitType.None)
                    {
                        UIUtils.SetActive(m_JumpBtn, false);
                        UIUtils.SetActive(m_OpenQuestBtn, true);
                    }
                    else
                    {
                        UIUtils.SetActive(m_JumpBtn, true);
                        UIUtils.SetButtonEnable(m_JumpBtn, CanJump);
                        UIUtils.SetActive(m_OpenQuestBtn, false);
                    }
                }
            }
            else if (info.m_nQuestState == AdventureQuestState.Completed)
            {
                UIUtils.SetActive(m_JumpBtn, false);
                if (m_QuestInfo.m_nQuestType == AdventureQuestType.Normal)
                {
                    UIUtils.SetActive(m_OpenQuestBtn, false);
                    UIUtils.SetActive(m_GetRewardBtn, true);
                    UIUtils.SetButtonEnable(m_GetRewardBtn, true);
                    m_GetRewardLbl.text = SystemTips.GetTipsContent("领取");
                }
                else if (m_QuestInfo.m_nQuestType == AdventureQuestType.Senior)
                {
                    //高级任务必须购买套装
                    if (AdventureData.m_PlayerInfo.m_nSuitType == SuitType.None)
                    {
                        UIUtils.SetActive(m_OpenQuestBtn, true);
                        UIUtils.SetActive(m_GetRewardBtn, false);
                    }
                    else
                    {
                        UIUtils.SetActive(m_OpenQuestBtn, false);
                        UIUtils.SetActive(m_GetRewardBtn, true);
                        UIUtils.SetButtonEnable(m_GetRewardBtn, true);
                        m_GetRewardLbl.text = SystemTips.GetTipsContent("领取");
                    }
                }
            }
            else if (info.m_nQuestState == AdventureQuestState.HasReward)
            {
                UIUtils.SetActive(m_OpenQuestBtn, false);
                UIUtils.SetActive(m_JumpBtn, false);
                UIUtils.SetActive(m_GetRewardBtn, true);
                UIUtils.SetButtonEnable(m_GetRewardBtn, false);
                m_GetRewardLbl.text = SystemTips.GetTipsContent("已完成");
            }
        }
    }

    //进度条
    private void SetProgressState(LoveDance.Client.Data.MiShu.QuestItem qItem)
    {
        float rate = 0.0f;
        // Progress is drawn only when something is required and both the progress object and the
        // quest definition exist; otherwise the bar is left as it was.
        if (nRequireCount != 0 && m_PregressObj != null && qItem != null)
        {
            if (m_Progress != null)
            {
                // The label shows the raw counts before clamping, so 7/5 can appear while the bar
                // is full.
                m_Progress.text = nCompleteCount + "/" + nRequireCount;
            }

            if (nCompleteCount > nRequireCount)
            {
                nCompleteCount = nRequireCount;
            }

            rate = (float)nCompleteCount / (float)nRequireCount;

            if (m_ProgressSpreite != null)
            {
                var scale = m_ProgressSpreite.transform.localScale;
                // A zero ratio gives y scale 1 instead of 0; e.g. 2 of 5 with length 250 gives 0.4
                // × 250 = 100.
                if (rate == 0)
                {
                    scale.y = 1f;
                }
                else
                {
                    scale.y = m_SpriteLength * rate;
                }
                m_ProgressSpreite.transform.localScale = scale;
            }

            m_PregressObj.SetActive(true);
        }
    }

    private void OnClickGetReward()
    {
        RequestGetReward();
    }

    private void OnClickOpenQuest()
    {
        // Choosing yes opens the suit purchase UI through ShowSuitUI.
        TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("Adventure_GoToBuySuit"), ShowSuitUI, null);
    }

    private void OnClickJump()
    {
        // Set before jumping so the open-state reply handled by AdventureQuestControl knows the
        // jump came from a quest row; any other target clears it.
        m_QuestControl.MusicListClicked = JumpTarget == JumpType.Target_MusicList;
        if(m_GoToControl != null)
        {
            m_GoToControl.GotoTarget(JumpTarget);
        }
    }

    private void ShowSuitUI()
    {
        UIMgr.ShowUISync(UIFlag.ui_adventuresuit, UIFlag.ui_adventure, null, UIFlag.ui_adventure);
    }

    private void OnClickBuyCount()
    {
        TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("Adventure_BuyCount"), (CallBKNoData)null, null);
    }

    private void RequestGetReward()
    {
        // AdventureQuestControl.OnGetQuestRewardRes handles the reply.
        LoveDance.Client.Network.NetworkMgr.SendMsg(new GameMsg_C2S_Adventure_RequestGetQuestReward
        {
            m_nQuestID = m_QuestInfo.m_nQuestID
        });
    }


}
