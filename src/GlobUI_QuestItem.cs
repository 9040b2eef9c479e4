/*
 * Shows one quest in a list: InitItem takes a quest ID, looks up the live quest and its local
 * config, and RefreshItem fills in the title, type, condition text, progress bar, buttons and
 * reward grid. Building the condition text also adds up the completed and required counts into two
 * fields that the progress bar reads right after, so that call order matters. A click on the
 * reward button builds a reward-window parameter, may ask for confirmation, and sends a claim
 * message to the server. The item also acts as the preview control for its reward grid and passes
 * previews on to the controller set in SetOverlappedItemCtrl.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Network.MiShu;
using System.Collections.Generic;
using LoveDance.Client.Network;
using System.Text;
using LoveDance.Client.Network.Medal;
using LoveDance.Client.Logic.Medal;
using UnityEngine;

/// <summary>
/// 任务Item
/// </summary>
public class GlobUI_QuestItem : OverlappedItemBase,IPreviewControl
{
    [SerializeField]
    private GlobUI_GoToTargetControl m_GoToControl;
    [SerializeField]
    private UILabel m_QuestTitle;
    [SerializeField]
    private UILabel m_Condition;
    [SerializeField]
    private UILabel m_QuestType;
    [SerializeField]
    private UILabel m_Progress;
    [SerializeField]
    private UISprite m_ProgressSprite;
    [SerializeField]
    private GameObject m_PregressObj;

    [SerializeField]
    private UIImageButton m_GetRewardBtn;
    [SerializeField]
    private UIImageButton m_JumpBtn;
    [SerializeField]
    private UILabel m_GetRewardLbl;

    [SerializeField]
    private OverlappedGrid m_RewardOverlapped;

    /// <summary>
    /// Full bar height in scale units. SetProgressState multiplies it by the completion fraction,
    /// so 3 of 5 done gives a y-scale of 250 * 0.6 = 150.
    /// </summary>
    [SerializeField]
    private float m_SpriteLength = 250.0f;

    private QuestItem m_CurQuestItem;
    private CQuestDocNew m_CurQuestDoc;
    private ushort m_QuestID;
    /// <summary>
    /// Totals filled by GetQuestConditionString across all completion conditions and read by
    /// SetProgressState. They are floats so that dividing them gives a fraction.
    /// </summary>
    private float nCompleteCount;
    private float nRequireCount;

    /// <summary>
    /// 确认字符串
    /// </summary>
    private string m_ConfirmStr = null;


    /// <summary>
    /// Both controls come from the same ctrl object in SetOverlappedItemCtrl. Either one stays null
    /// when that object lacks the interface.
    /// </summary>
    IPreviewControl m_PreviewControl = null;

    IShowRewardControl m_ShowRewardControl = null;

    private UISimpleGrid m_Grid;

    /// <summary>
    /// 跳转的目标功能
    /// </summary>
    private JumpType JumpTarget
    {
        get
        {
            // Falls back to None when no quest is loaded, which also makes CanJump false.
            return m_CurQuestItem != null ? m_CurQuestItem.m_JumpTarget : JumpType.None;
        }
    }

    private bool CanJump
    {
        get
        {
            return JumpTarget != JumpType.None;
        }
    }
    public override void InitItem(object data)
    {
        // The data must be a boxed ushort; a boxed int, for example, makes this unboxing cast
        // throw InvalidCastException.
        m_QuestID = (ushort)data;
        m_CurQuestItem = QuestData.GetQuestByID(m_QuestID);
        m_CurQuestDoc = QuestData.GetLocalDataByID(m_QuestID);

        // Clearing the cached text makes the next reward click rebuild the confirmation for this
        // quest.
        m_ConfirmStr = null;
        RefreshItem();
    }

    public override void RefreshItem()
    {
        // With no quest for this ID, every widget is left as it was.
        if (m_CurQuestItem != null)
        {
            if (m_QuestTitle != null)
            {
                m_QuestTitle.text = m_CurQuestItem.m_strName;
            }
            if (m_Condition != null)
            {
                // Must run before SetProgressState, because it resets and refills nCompleteCount
                // and nRequireCount, which the progress bar uses.
                m_Condition.text = GetQuestConditionString(m_CurQuestDoc, m_CurQuestItem);
            }
            if (m_QuestType != null)
            {
                // The tips key is built from the numeric type, so type 2 looks up
                // Quest_TypeName_2.
                m_QuestType.text = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Quest_TypeName_" + m_CurQuestItem.m_nType.ToString());
            }
            SetProgressState(m_CurQuestItem);
            SetBtnState(m_CurQuestItem);
            RefreshRewardGrid();
        }
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        // The same object is tried as both interfaces.
        m_PreviewControl = ctrl as IPreviewControl;
        m_ShowRewardControl = ctrl as IShowRewardControl;
        m_Grid = grid;
    }

    public override void DestroyItem()
    {
    }

    public Transform RadioButtonRoot()
    {
        // Relies on SetOverlappedItemCtrl having stored the grid first.
        return m_Grid.transform;
    }

    public void OnClickPreview(LoveDance.Client.Data.Item.CItemInfo info)
    {
        if (m_PreviewControl != null)
        {
            m_PreviewControl.OnClickPreview(info);
        }
    }

    /// <summary>
    /// 刷新之前需要清除一下物品数据
    /// </summary>
    public void ClearItemData()
    {
        // Resets the reward widgets and every cached quest value, so the next InitItem starts from
        // zero counts and no confirm text.
        ClearRewardData();
        m_CurQuestItem = null;
        m_CurQuestDoc = null;
        m_ConfirmStr = null;
        m_QuestID = 0;
        nCompleteCount = 0;
        nRequireCount = 0;
    }

    /// <summary>
    /// 设置按钮状态
    /// </summary>
    /// <param name="qItem"></param>
    private void SetBtnState(QuestItem qItem)
    {
        // Does nothing unless the quest and both buttons exist.
        if (qItem != null && m_GetRewardBtn != null && m_JumpBtn != null)
        {
            // States below 4 show only the jump button. States 4 and above show only the reward
            // button, with its label chosen by the state.
            if (qItem.m_nState < 4)
            {
                UIUtils.SetActive<UIImageButton>(m_GetRewardBtn, false);
                UIUtils.SetActive(m_JumpBtn.gameObject, true);
            }
            else if (qItem.m_nState >= 4)
            {
                UIUtils.SetActive<UIImageButton>(m_GetRewardBtn, true);
                UIUtils.SetActive(m_JumpBtn.gameObject, false);
                // Only states 4 and 5 have a label text; any higher state sets the label to null.
                string tip = null;
                if (qItem.m_nState == 5)
                {
                    tip = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Quest_HasGetReward");
                }
                else if (qItem.m_nState == 4)
                {
                    tip = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Quest_CanGetReward");
                }
                if (m_GetRewardLbl != null)
                {
                    m_GetRewardLbl.text = tip;
                }
            }
            // Runs after the state branch, so a quest with no jump target never shows the jump
            // button, even in states below 4.
            if (qItem.m_JumpTarget == JumpType.None)
            {
                UIUtils.SetActive<UIImageButton>(m_JumpBtn, false);
            }
        }
    }

    /// <summary>
    /// 设置进度条
    /// </summary>
    /// <param name="qItem"></param>
    private void SetProgressState(QuestItem qItem)
    {

        float progressInPercent = 0;
        // A zero total means no countable condition, so the bar is hidden instead of dividing by
        // zero.
        if (nRequireCount != 0)
        {
            if (m_PregressObj != null && qItem != null)
            {
                // Clamps the count so the label never shows more than the target. For example, 7
                // of 5 shows 5/5 and a full bar.
                if (nCompleteCount > nRequireCount)
                {
                    nCompleteCount = nRequireCount;
                }
                progressInPercent = nCompleteCount / nRequireCount;
                if (m_Progress != null)
                {
                    m_Progress.text = nCompleteCount.ToString() + "/" + nRequireCount.ToString();
                }
                // States 4 and up draw a full bar whatever the counts are, while the label still
                // shows the counts.
                if (qItem.m_nState >= 4)
                {
                    progressInPercent = 1;
                }
                if (m_ProgressSprite != null)
                {
                    Vector3 localScale = m_ProgressSprite.transform.localScale;
                    // An empty bar keeps a y-scale of 1 rather than 0.
                    if (progressInPercent == 0)
                    {
                        localScale.y = 1f;
                    }
                    else
                    {
                        localScale.y = m_SpriteLength * progressInPercent;
                    }

                    m_ProgressSprite.transform.localScale = localScale;
                }

                m_PregressObj.SetActive(true);
            }
        }
        else
        {
            m_PregressObj.SetActive(false);
        }

    }

    /// <summary>
    /// 获取任务条件描述
    /// </summary>
    /// <param name="qDoc">任务配置</param>
    /// <param name="qItem">任务</param>
    /// <returns>返回条件描述</returns>
    private string GetQuestConditionString(CQuestDocNew qDoc, QuestItem qItem)
    {
        string completeStr = string.Empty;
        string end = CompleteString.Instance.cs_End;
        string endAll = CompleteString.Instance.cs_EndAll;
        Dictionary<Quest_Complete_Type, IQuestComplete> complete = qDoc.Complete;

        StringBuilder sb = new StringBuilder();
        // Reset here because the loop below adds to them; without it the totals from the last
        // refresh would carry over.
        nCompleteCount = 0;
        nRequireCount = 0;
        // 先获取任务描述
        sb.Append(Quest_Uitl.PreGetCompleteString(complete, qItem));
        // Each non-null condition adds its text followed by the end separator, and adds its done
        // and target counts to the two totals. For example, conditions at 2/3 and 1/4 give totals
        // of 3 and 7.
        foreach (KeyValuePair<Quest_Complete_Type, IQuestComplete> kvp in complete)
        {
            IQuestComplete iComplete = kvp.Value;

            if (iComplete != null)
            {
                sb.Append(Quest_Uitl.GetCompleteString(iComplete, qItem));
                sb.Append(end);
                nCompleteCount += Quest_Uitl.GetCompleteCount(iComplete, qItem);
                nRequireCount += Quest_Uitl.GetTargetCount(iComplete, qItem);
            }
        }
        // TrimEnd treats cs_End as a set of characters and strips every trailing character from
        // that set, not just one copy of the separator, before endAll is appended. An empty
        // builder returns an empty string.
        if (sb.Length > 0)
        {
            // 把最后和起来的结束符号去掉然后加上总的结束符
            completeStr = sb.ToString().TrimEnd(CompleteString.Instance.cs_End.ToCharArray());
            completeStr += endAll;
        }

        return completeStr;
    }

    /// <summary>
    /// 获取领奖确认字符串
    /// </summary>
    /// <param name="qDoc"></param>
    /// <returns></returns>
    private string GetRewardConfirmString(CQuestDocNew qDoc)
    {
        // Joins the non-empty confirm texts of all conditions, with the end separator placed only
        // between entries, and wraps them in the Quest_Reward_Confirm tip. When there is no such
        // text, the result is null.
        StringBuilder sb = new StringBuilder();
        if (qDoc != null)
        {
            Dictionary<Quest_Complete_Type, IQuestComplete> complete = qDoc.Complete;
            if (complete != null)
            {
                string tempStr = null;
                string end = CompleteString.Instance.cs_End;
                foreach (IQuestComplete q in complete.Values)
                {
                    if (q != null)
                    {
                        tempStr = q.GetRewardComfirmString();

                        if (string.IsNullOrEmpty(tempStr))
                        {
                            continue;
                        }

                        if (sb.Length > 0)
                        {
                            sb.Append(end);
                        }

                        sb.Append(tempStr);
                    }
                }
            }
        }
        return sb.Length > 0 ? LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Quest_Reward_Confirm", sb.ToString()) : null;
    }

    private void RefreshRewardGrid()
    {
        if (m_RewardOverlapped != null && m_CurQuestDoc != null)
        {
            // The reward list depends on the main player's sex type. The item passes itself so
            // that reward entries can reach its IPreviewControl members.
            m_RewardOverlapped.RefreshGrid(m_CurQuestDoc.GetRewardInfoList(LoveDance.Client.Logic.CommonLogic.GetMainPlayerSexType()), this);
        }
    }

    private LoveDance.Client.Logic.Reward.RewardWithVipWndParam GetShowRewardData()
    {
        string title = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("RewardWithVip_Title");
        string content = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("RewardWithVip_Content");
        byte numericalShowInterval = 6;
        LoveDance.Client.Logic.Reward.RewardWithVipWndParam param = new LoveDance.Client.Logic.Reward.RewardWithVipWndParam(title, content, numericalShowInterval);

        // All rewards are merged into this single RewardItemAndMoney entry.
        List<RewardItemAndMoney> listReward = new List<RewardItemAndMoney>();
        RewardItemAndMoney rewardData = new RewardItemAndMoney();
        if (m_CurQuestDoc != null)
        {
            
            CQuestNumerical numeriacl;
            CQuestItem itemReward;
            QuestMedalItem medalReward;
            QuestCardFrameItem cardFrameReward;
            List<RewardItemElem> listRewardItem = new List<RewardItemElem>();
            RewardItemElem item = null;
            List<object> listRewardInfo = m_CurQuestDoc.GetRewardInfoList(LoveDance.Client.Logic.CommonLogic.GetMainPlayerSexType());
            // Each entry is tested against four reward types. Numerical, medal and card-frame
            // entries each overwrite m_nRewardType, so the last such entry decides the VIP flag,
            // and a later medal replaces an earlier medal ID. Item rewards only add to
            // listRewardItem.
            for (int i = 0; i < listRewardInfo.Count; i++)
            {
                object obj = listRewardInfo[i];
                numeriacl = obj as CQuestNumerical;
                itemReward = obj as CQuestItem;
                medalReward = obj as QuestMedalItem;
                cardFrameReward = obj as QuestCardFrameItem;
                if (numeriacl != null)
                {
                    rewardData.AddNumericalReward(numeriacl.m_ItemType, numeriacl.Value);
                    rewardData.m_nRewardType = numeriacl.m_IsVIP ? (byte)1 : (byte)0;
                }
                if (itemReward != null)
                {
                    item = new RewardItemElem();
                    item.m_nItemID = itemReward.ItemID;
                    item.m_nCount = itemReward.QuantityRequired;
                    item.m_nMatune = itemReward.ValidTime;
                    listRewardItem.Add(item);
                }
                if (medalReward != null)
                {
                    rewardData.m_nMedalID = medalReward.m_MedalId;
                    rewardData.m_nRewardType = medalReward.m_IsVIP ? (byte)1 : (byte)0;
                }
                if (cardFrameReward != null)
                {
                    rewardData.AddCardFrame(cardFrameReward);
                    rewardData.m_nRewardType = cardFrameReward.m_IsVIP ? (byte)1 : (byte)0;
                }
            }
            rewardData.m_ListRewardItems = listRewardItem;

            // The reward list is set only when a config exists; otherwise the param carries just
            // the title, content and interval.
            listReward.Add(rewardData);
            param.SetReward(listReward);
        }

        return param;
    }

    /// <summary>
    /// 点击下一个
    /// </summary>
    private void OnClickNext()
    {
        // Pages the reward grid; it is a no-op when no grid is assigned.
        if (m_RewardOverlapped != null)
        {
            m_RewardOverlapped.ShowNext();
        }
    }

    /// <summary>
    /// 点击前一个
    /// </summary>
    private void OnClickPre()
    {
        if (m_RewardOverlapped != null)
        {
            m_RewardOverlapped.ShowPre();
        }
    }

    /// <summary>
    /// 请求领取任务奖励
    /// </summary>
    /// <param name="nCurMissionID">领取奖励的任务ID</param>
    private void RequestGetReward(ushort nCurMissionID)
    {
        GameMsg_C2S_GetReward msg = new GameMsg_C2S_GetReward()
        {
            m_nQuestID = nCurMissionID,
        };
        // Only sends the request; no local state is changed here.
        NetworkMgr.SendMsg(msg);
    }

    /// <summary>
    /// 请求领取奖励
    /// </summary>
    private void OnClickGetReward()
    {
        // The reward param is rebuilt from the current config on every click, before any request
        // is sent.
        if (m_CurQuestItem != null)
        {
            // 显示领取奖励
            LoveDance.Client.Logic.Reward.RewardWithVipWndParam providedParam = GetShowRewardData();

            // Null means not yet computed, and an empty string marks a quest that needs no
            // confirmation, so the lookup runs once per quest.
            if (m_ConfirmStr == null)
            {
                m_ConfirmStr = GetRewardConfirmString(m_CurQuestDoc);
                if (m_ConfirmStr == null)
                {
                    m_ConfirmStr = string.Empty;
                }
            }

            // 如果确认字符为空则直接领取，不为空则显示确认框
            if (string.IsNullOrEmpty(m_ConfirmStr))
            {
                RequestGetReward(m_CurQuestItem.m_nQuestID);
            }
            else
            {
                // The claim is sent only if the player confirms. The lambda reads m_CurQuestItem
                // when it runs, so it uses whatever quest the item holds at that moment.
                LoveDance.Client.Logic.Tips.TipsBoxMgr.ShowYesNoTipsBox(m_ConfirmStr, () =>
                {
                    RequestGetReward(m_CurQuestItem.m_nQuestID);
                });
            }

            // The param is handed over right away, whether or not the yes/no box has been
            // answered.
            if (m_ShowRewardControl != null)
            {
                m_ShowRewardControl.SetCurParam(providedParam);
            }
        }
    }

    /// <summary>
    /// Walks every cached item of the reward grid and clears those that carry a DailyRewardItem
    /// component; other items are skipped.
    /// </summary>
    private void ClearRewardData()
    {
        DailyRewardItem rewardgItem = null;
        if (m_RewardOverlapped != null && m_RewardOverlapped.Unit != null && m_RewardOverlapped.Unit.ItemMgr != null)
        {
            DragpanelItemCache<OverlappedItemBase> itemcache = m_RewardOverlapped.Unit.ItemMgr.ItemCache;
            if (itemcache != null)
            {
                for (int i = 0; i < itemcache.ItemList.Count; i++)
                {
                    rewardgItem = itemcache.ItemList[i].GetComponent<DailyRewardItem>();
                    if (rewardgItem != null)
                    {
                        rewardgItem.ClearData();
                    }
                }
            }
        }
    }

    private void OnClickGoToBtn()
    {
        if (m_GoToControl == null)
        {
            // Looked up by type name on the same GameObject only when the serialized reference is
            // empty, then kept for later clicks.
            m_GoToControl = this.gameObject.GetComponent("GlobUI_GoToTargetControl") as GlobUI_GoToTargetControl;
        }

        if (m_GoToControl != null)
        {
            // With no quest loaded this passes JumpType.None.
            m_GoToControl.GotoTarget(JumpTarget);
        }
    }
}
