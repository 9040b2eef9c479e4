/*
 * Shows one daily quest as an entry in the MiShu panel and handles its buttons. InitItem unboxes a
 * quest ID, looks up the runtime QuestItem and the local CQuestDocNew, and RefreshItem fills the
 * labels, progress bar, buttons, recommend mark and reward grid from them. GetQuestConditionString
 * builds the condition text and also recomputes the two progress counters that SetProgressState
 * then reads, so the condition must be rebuilt before the progress bar is drawn. The reward tiles
 * get this object as their controller through the grid, and their preview and button-state calls
 * are passed on to m_MiShuCtrl. The click handlers either claim the reward, behind an optional
 * confirm box, or send a change-music request built from the quest's UseMusic condition.
 */
using LoveDance.Client.Data.Item;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Logic;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Network.Room;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Reward;
using LoveDance.Client.Data.Tips;

/// <summary>
/// Holds the quest ID, the runtime quest, its local document and a cached confirm string until
/// InitItem replaces them or ClearItemData resets them.
/// </summary>
public class DailyQuestItem : MiShuItemBase
{
    #region UI Define

    /// <summary>
    /// The quest title
    /// </summary>
    [SerializeField]
    UILabel m_QuestTitle = null;

    /// <summary>
    /// The quest condition
    /// </summary>
    [SerializeField]
    UILabel m_Condition = null;

    /// <summary>
    /// The quest type
    /// </summary>
    [SerializeField]
    UILabel m_QuestType = null;

    /// <summary>
    /// The quest progress
    /// </summary>
    [SerializeField]
    UILabel m_Progress = null;

    /// <summary>
    /// The quest progress sprite
    /// </summary>
    [SerializeField]
    UISprite m_ProgressSpreite = null;
    /// <summary>
    /// The progress sprite length.
    /// </summary>
    [SerializeField]
    float m_SpriteLength = 250;

    /// <summary>
    /// The progress object
    /// </summary>
    [SerializeField]
    GameObject m_PregressObj = null;

    /// <summary>
    /// The get reward btn
    /// </summary>
    [SerializeField]
    GameObject m_GetRewardBtn = null;

    /// <summary>
    /// The jump btn
    /// </summary>
    [SerializeField]
    UIImageButton m_JumpBtn = null;

    /// <summary>
    /// Shown in place of the reward and jump buttons when the quest is not yet rewardable, has a
    /// UseMusic condition, and the player is host of a Normal room. Clicking it runs
    /// OnClickGetMusic.
    /// </summary>
    [SerializeField]
    GameObject m_GetMusicBtn = null;

    /// <summary>
    /// The get reward button label
    /// </summary>
    [SerializeField]
    UILabel m_GetRewardLbl = null;

    /// <summary>
    /// The recommend
    /// </summary>
    [SerializeField]
    GameObject m_Recommend = null;

    /// <summary>
    /// The reward overlapped
    /// </summary>
    [SerializeField]
    OverlappedGrid m_RewardOverlapped = null;

    #endregion UI Define

    /// <summary>
    /// Store the running time instance
    /// </summary>
    QuestItem m_CurQuestItem = null;

    /// <summary>
    /// The local quest document from QuestData.GetLocalDataByID. It supplies the Complete condition
    /// dictionary and the reward list, and may be null when no entry exists.
    /// </summary>
    CQuestDocNew m_CurQuestDoc = null;
    /// <summary>
    /// The m_N quest ID.
    /// </summary>
    UInt16 m_QuestID;
    /// <summary>
    /// The m_N complete count.
    /// </summary>
    float nCompleteCount = 0;
    /// <summary>
    /// The m_N require count.
    /// </summary>
    float nRequireCount = 0;
    /// <summary>
    /// Cache for the reward confirm text. Null means it has not been computed yet, and empty means
    /// it was computed and no confirm box is needed. InitItem and ClearItemData both set it back to
    /// null.
    /// </summary>
    string m_ConfirmStr = null;
    /// <summary>
    /// Gets the jump target.
    /// </summary>
    /// <value>The jump target.</value>
    protected override JumpType JumpTarget
    {
        get
        {
            // Falls back to JumpType.None while no quest is loaded.
            return m_CurQuestItem != null ? m_CurQuestItem.m_JumpTarget : JumpType.None;
        }
    }
    /// <summary>
    /// Gets the mi shu control.
    /// </summary>
    /// <value>The mi shu control.</value>
    public MiShuUI_Control MiShuCtrl
    {
        get { return m_MiShuCtrl; }
    }
    /// <summary>
    /// Init the item with the specific data and register the standing data
    /// </summary>
    /// <param name="data">the specific data</param>
    public override void InitItem(object data)
    {
        // The data must be a boxed UInt16. Unboxing a boxed value of any other type, such as an
        // int, throws InvalidCastException.
        m_QuestID = (UInt16)data;

        m_CurQuestItem = QuestData.GetQuestByID(m_QuestID);

        m_CurQuestDoc = QuestData.GetLocalDataByID(m_QuestID);

        // Drops the confirm text cached for the previous quest so that OnClickGetReward rebuilds
        // it for this one.
        m_ConfirmStr = null;

        RefreshItem();
    }

    public override void DestroyItem()
    {

    }

    /// <summary>
    /// Refresh the item with the register data
    /// </summary>
    public override void RefreshItem()
    {
        // When the quest ID is unknown, nothing is refreshed and the widgets keep whatever they
        // showed before.
        if (m_CurQuestItem != null)
        {
            // the title
            if (m_QuestTitle != null)
            {
                m_QuestTitle.text = m_CurQuestItem.m_strName;
            }

            // the condition
            if (m_Condition != null)
            {
                // Besides the text, this call zeroes and re-sums nCompleteCount and nRequireCount.
                // SetProgressState below depends on them, and when m_Condition is unassigned the
                // counts are not recomputed here.
                m_Condition.text = GetQuestConditionString(m_CurQuestDoc, m_CurQuestItem);
            }

            // the type
            if (m_QuestType != null)
            {
                // The tips key is built from the quest type, so type 3 looks up
                // "Quest_TypeName_3".
                m_QuestType.text = SystemTips.GetTipsContent("Quest_TypeName_" + m_CurQuestItem.m_nType.ToString());
            }

            // the progress state
            SetProgressState(m_CurQuestItem);

            // the btn state
            SetBtnState(m_CurQuestItem);

            // the recommend state
            SetRecommendState();

            RefreshRewardGrid();
        }
    }
    /// <summary>
    /// Clears the item data.
    /// </summary>
    public void ClearItemData()
    {
        // Reward tiles are cleared first, while m_RewardOverlapped still reaches their cache, and
        // then this item's own references and counters are reset.
        ClearDailyRewardData();
        m_CurQuestItem = null;
        m_CurQuestDoc = null;
        m_ConfirmStr = null;
        m_QuestID = 0;
        nCompleteCount = 0;
        nRequireCount = 0;
    }
    /// <summary>
    /// Sets the button state.
    /// </summary>
    /// <param name="tempRewardItem">The temp reward item.</param>
    public void SetButtonState(DailyRewardItem tempRewardItem)
    {
        if (m_MiShuCtrl != null)
        {
            m_MiShuCtrl.SetButtonState(tempRewardItem);
        }
    }
    /// <summary>
    /// Shows the preview of the given items.
    /// </summary>
    /// <param name="item">The items to preview.</param>
    public void OnClickPreview(CItemInfo[] item)
    {
        if (this.m_MiShuCtrl != null)
        {
            m_MiShuCtrl.OnClickPreview(item);
        }
    }
    #region Help Method

    /// <summary>
    /// Sets the state of the recommend.
    /// </summary>
    private void SetRecommendState()
    {
        if (m_Recommend != null && m_CurQuestItem != null)
        {
            m_Recommend.SetActive(m_CurQuestItem.m_IsRecommend);
        }
    }

    /// <summary>
    /// Sets the state of the button.
    /// </summary>
    /// <param name="qItem">the specific quest item</param>
    private void SetBtnState(QuestItem qItem)
    {
        if (qItem == null) return;

        if (m_GetRewardBtn != null && m_JumpBtn != null)
        {
            // States are compared as bytes in QuestState order. Anything below CanGetReward counts
            // as still in progress.
            if (qItem.m_nState < (byte)QuestState.CanGetReward)
            {
                bool hasSound = false;
                // The music button, which sends a change-music request for the room, is offered
                // only to the host of a Normal room whose quest document has a UseMusic condition.
                if (m_CurQuestDoc != null && m_CurQuestDoc.Complete != null && RoomData.RoomType == CreateRoomType.Normal && RoomData.IsHost)
                {
                    if (m_CurQuestDoc.Complete.ContainsKey(Quest_Complete_Type.UseMusic))
                    {
                        UIUtils.SetActive(m_GetMusicBtn, true);
                        UIUtils.SetActive(m_GetRewardBtn, false);
                        UIUtils.SetActive(m_JumpBtn.gameObject, false);
                        hasSound = true;
                    }
                }
                if (!hasSound)
                {
                    UIUtils.SetActive(m_GetMusicBtn, false);
                    UIUtils.SetActive(m_GetRewardBtn, false);
                    UIUtils.SetActive(m_JumpBtn.gameObject, true);
                    m_JumpBtn.isEnabled = true;
                    // Jumping can be turned off for all quests through QuestData.CanJump. In that
                    // case the button stays visible but disabled.
                    if (!QuestData.CanJump)
                    {
                        m_JumpBtn.isEnabled = false;
                    }
                }
            }
            else if (qItem.m_nState >= (byte)QuestState.CanGetReward)
            {
                UIUtils.SetActive(m_GetMusicBtn, false);
                UIUtils.SetActive(m_GetRewardBtn, true);
                UIUtils.SetActive(m_JumpBtn.gameObject, false);
                string resultString = null;
                // A state at or above CanGetReward that matches neither of these two leaves
                // resultString null, so the label is set to null.
                if (qItem.m_nState == (byte)QuestState.HasGetReward)
                {
                    resultString = SystemTips.GetTipsContent("Quest_HasGetReward");
                }
                else if (qItem.m_nState == (byte)QuestState.CanGetReward)
                {
                    resultString = SystemTips.GetTipsContent("Quest_CanGetReward");
                }
                if (m_GetRewardLbl != null)
                {
                    m_GetRewardLbl.text = resultString;
                }
            }
            // This runs after either branch, so a quest with no jump target never shows the jump
            // button, even after the branch above enabled it.
            if (qItem.m_JumpTarget == JumpType.None)
            {
                m_JumpBtn.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sets the state of the progress.
    /// </summary>
    /// <param name="qItem">the specific quest item</param>
    private void SetProgressState(QuestItem qItem)
    {
        float fiilPercent = 0;
        // A zero required total hides the whole progress object, since the fill ratio would be a
        // division by zero.
        if (nRequireCount != 0)
        {
            if (m_PregressObj != null && qItem != null)
            {
                // Clamps the shown count so that 7 done of 5 required reads "5/5" and fills
                // exactly 100%.
                if (nCompleteCount > nRequireCount)
                {
                    // Trace out of requirement count
                    nCompleteCount = nRequireCount;
                }

                // For example, 3 done of 5 required gives 0.6, which with the default length of
                // 250 becomes a y scale of 150.
                fiilPercent = nCompleteCount / nRequireCount;
                if (m_Progress != null)
                {
                    m_Progress.text = nCompleteCount.ToString() + "/" + nRequireCount.ToString();
                }

                if (qItem.m_nState >= (byte)QuestState.CanGetReward)
                {
                    // A quest that can be or has been rewarded shows a full bar even if the
                    // counters read lower, while the text keeps the real counts.
                    fiilPercent = 1.0f;
                }

                if (m_ProgressSpreite != null)
                {
                    Vector3 scale = m_ProgressSpreite.transform.localScale;
                    // An empty bar gets a y scale of 1 instead of 0, so the sprite keeps a nonzero
                    // scale.
                    if (fiilPercent == 0)
                    {
                        scale.y = 1;
                    }
                    else
                    {
                        scale.y = m_SpriteLength * fiilPercent;
                    }
                    m_ProgressSpreite.transform.localScale = scale;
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
    /// Gets the quest condition string.
    /// </summary>
    /// <returns>The quest condition string.</returns>
    /// <param name="qDoc">Q document.</param>
    /// <param name="qItem">Q item.</param>
    private string GetQuestConditionString(CQuestDocNew qDoc, QuestItem qItem)
    {
        // Each condition adds its own text followed by cs_End. The trailing separator is then
        // trimmed and cs_EndAll is appended, and an empty result stays string.Empty with no end
        // tag.
        string result = string.Empty;
        string endTag = CompleteString.Instance.cs_End;
        string otherEndTag = CompleteString.Instance.cs_EndAll;
        // qDoc is dereferenced here with no null check, so callers rely on m_CurQuestDoc being
        // set.
        Dictionary<Quest_Complete_Type, IQuestComplete> dic = qDoc.Complete;

        StringBuilder sb = new StringBuilder();

        // The counters are reset so that each refresh sums only the current conditions and does
        // not add to earlier totals.
        nCompleteCount = 0;
        nRequireCount = 0;

        // Text from Quest_Uitl.PreGetCompleteString comes before the per-condition parts and also
        // counts toward the nonempty check below.
        sb.Append(Quest_Uitl.PreGetCompleteString(dic, qItem));

        foreach (var pair in dic)
        {
            IQuestComplete qComplete = pair.Value;
            if (qComplete != null)
            {
                sb.Append(Quest_Uitl.GetCompleteString(qComplete, qItem));
                sb.Append(endTag);

                // Counts are summed across all conditions. For example, conditions at 2/3 and 1/4
                // give a combined 3/7.
                nCompleteCount += Quest_Uitl.GetCompleteCount(qComplete, qItem);
                nRequireCount += Quest_Uitl.GetTargetCount(qComplete, qItem);

            }
        }
        if (sb.Length > 0)
        {
            // TrimEnd removes every trailing character that occurs anywhere in cs_End, not only
            // one copy of the whole tag, so a condition text ending in such a character is
            // shortened as well.
            result = sb.ToString().TrimEnd(CompleteString.Instance.cs_End.ToCharArray());
            result += otherEndTag;
        }
        return result;
    }
    /// <summary>
    /// Joins each non-empty per-condition confirm string with cs_End and wraps the result in the
    /// "Quest_Reward_Confirm" tip. It returns null when no condition gives any text.
    /// </summary>
    string GetRewardConfirmString(CQuestDocNew qDoc)
    {
        StringBuilder sb = new StringBuilder();
        if (qDoc == null)
        {
            // The builder is still empty at this point, so a null document always yields null.
            return sb.Length > 0 ? SystemTips.GetTipsContent("Quest_Reward_Confirm", sb.ToString()) : null;
        }

        Dictionary<Quest_Complete_Type, IQuestComplete> dic = qDoc.Complete;

        if (dic != null)
        {
            string sub = null;
            string end = CompleteString.Instance.cs_End;
            foreach (var item in dic.Values)
            {
                if (item == null)
                    continue;
                sub = item.GetRewardComfirmString();
                if (string.IsNullOrEmpty(sub))
                    continue;
                if (sb.Length > 0)
                {
                    sb.Append(end);
                }
                sb.Append(sub);
            }
        }

        return sb.Length > 0 ? SystemTips.GetTipsContent("Quest_Reward_Confirm", sb.ToString()) : null;
    }

    /// <summary>
    /// refresh reward grid
    /// </summary>
    void RefreshRewardGrid()
    {
        if (m_RewardOverlapped != null && m_CurQuestDoc != null)
        {
            // Fills the grid with reward entries for the player's sex and passes this item as the
            // tiles' controller. The controller's reward item cache is cleared afterward.
            m_RewardOverlapped.RefreshGrid(m_CurQuestDoc.GetRewardInfoList(CommonLogic.GetMainPlayerSexType()), this, null);
            ClearRewardItemCache();
        }
    }

    /// <summary>
    /// Clears the reward item cache.
    /// </summary>
    void ClearRewardItemCache()
    {
        if (m_MiShuCtrl != null)
        {
            m_MiShuCtrl.ClearRewardItemCache();
        }
    }
    #endregion Help Method

    #region Button Handler

    /// <summary>
    /// get the reward show data
    /// </summary>
    /// <returns></returns>
    RewardWithVipWndParam GetShowRewardData()
    {
        // Gathers every reward entry into a single RewardItemAndMoney for the reward window.
        // maxNumeric is passed through unchanged.
        string title = SystemTips.GetTipsContent("RewardWithVip_Title");
        string content = SystemTips.GetTipsContent("RewardWithVip_Content");
        byte maxNumeric = 6;
        RewardWithVipWndParam tempData = new RewardWithVipWndParam(title, content, maxNumeric);

        List<RewardItemAndMoney> listData = new List<RewardItemAndMoney>();
        RewardItemAndMoney temp = new RewardItemAndMoney();

        if (m_CurQuestDoc != null)
        {
            CQuestNumerical questNum = null;
            CQuestItem questItem = null;
            QuestMedalItem questMedalItem = null;
            QuestCardFrameItem questCardFrameItem = null;
            List<RewardItemElem> mRewardItemElem = new List<RewardItemElem>();

            RewardItemElem tempItem = null;

            List<object> oList = m_CurQuestDoc.GetRewardInfoList(CommonLogic.GetMainPlayerSexType());
            for (int i = 0; i < oList.Count; i++)
            {
                object item = oList[i];
                // Each entry is tested against all four reward types and every block whose cast
                // succeeds runs, so the order of the checks matters only for the fields that later
                // blocks overwrite.
                questNum = item as CQuestNumerical;
                questItem = item as CQuestItem;
                questMedalItem = item as QuestMedalItem;
                questCardFrameItem = item as QuestCardFrameItem;
                if (questNum != null)
                {
                    temp.AddNumericalReward(questNum.m_ItemType, questNum.Value);
                    // m_nRewardType ends up as the VIP flag of the last numeric, medal or card
                    // frame entry in the list. Plain item entries never change it.
                    temp.m_nRewardType = questNum.m_IsVIP ? (byte)1 : (byte)0;
                }
                if (questItem != null)
                {
                    tempItem = new RewardItemElem();
                    tempItem.m_nItemID = questItem.ItemID;
                    tempItem.m_nCount = questItem.QuantityRequired;
                    tempItem.m_nMatune = questItem.ValidTime;
                    mRewardItemElem.Add(tempItem);
                }

                if (questMedalItem != null)
                {
                    // Only one medal ID is kept, so a later medal entry replaces an earlier one.
                    temp.m_nMedalID = questMedalItem.m_MedalId;
                    temp.m_nRewardType = questMedalItem.m_IsVIP ? (byte)1 : (byte)0;
                }

                if (questCardFrameItem != null)
                {
                    temp.AddCardFrame(questCardFrameItem);
                    temp.m_nRewardType = questCardFrameItem.m_IsVIP ? (byte)1 : (byte)0;
                }
            }
            temp.m_ListRewardItems = mRewardItemElem;

            // The window gets exactly one reward row when a document exists. Without a document,
            // SetReward is never called.
            listData.Add(temp);
            tempData.SetReward(listData);
        }
        return tempData;
    }

    void OnClickGetMusic()
    {
        // These defaults are sent when no matching music is found: song 0, mode 0, level 1 and
        // scene 0.
        short songID = 0;
        byte mode = 0;
        byte level = 1;
        byte sceneID = 0;
        QuestCompleteUseMusic skCompleteUseMusic = null;
        if (m_CurQuestDoc != null && m_CurQuestDoc.Complete != null)
        {
            if (m_CurQuestDoc.Complete.ContainsKey(Quest_Complete_Type.UseMusic))
            {
                skCompleteUseMusic = m_CurQuestDoc.Complete[Quest_Complete_Type.UseMusic] as QuestCompleteUseMusic;
                if (skCompleteUseMusic != null)
                {
                    // Picks the first listed song whose progress differs from its target, and the
                    // optional difficulty, mode and scene conditions below override the defaults
                    // for that song only.
                    CompleteMusicInfo tempSkCompleteMusic = GetCompleteMusicInfo(skCompleteUseMusic);
                    if (tempSkCompleteMusic != null)
                    {
                        songID = (short)tempSkCompleteMusic.MusicID;
                        if (tempSkCompleteMusic.MusicQuest.ContainsKey(Quest_Complete_Type.UseMusicDiff))
                        {
                            MusicCompleteDiff musicDiffComplete = tempSkCompleteMusic.MusicQuest[Quest_Complete_Type.UseMusicDiff] as MusicCompleteDiff;
                            if (musicDiffComplete != null)
                            {
                                level = (byte)musicDiffComplete.Diff;
                            }
                        }

                        if (tempSkCompleteMusic.MusicQuest.ContainsKey(Quest_Complete_Type.UseMusicModel))
                        {
                            MusicCompleteModel musicModelComplete = tempSkCompleteMusic.MusicQuest[Quest_Complete_Type.UseMusicModel] as MusicCompleteModel;
                            if (musicModelComplete != null)
                            {
                                mode = (byte)musicModelComplete.Model;
                            }
                        }

                        if (tempSkCompleteMusic.MusicQuest.ContainsKey(Quest_Complete_Type.UseMusicScene))
                        {
                            MusicCompleteScene musicSceneComplete = tempSkCompleteMusic.MusicQuest[Quest_Complete_Type.UseMusicScene] as MusicCompleteScene;
                            if (musicSceneComplete != null)
                            {
                                sceneID = (byte)musicSceneComplete.SceneID;
                            }
                        }
                    }
                }
            }
        }
        // The request is sent even when nothing was found, in which case it carries the default
        // values.
        SendSelectMusic(songID, mode, level, sceneID);
    }

    CompleteMusicInfo GetCompleteMusicInfo(QuestCompleteUseMusic tempComplete)
    {
        CompleteMusicInfo musicInfo = null;
        // Walks MusicList in dictionary order and returns the first entry whose recorded times
        // differ from CompleteCount. It returns null when every song matches or no quest is
        // loaded.
        foreach (ushort item in tempComplete.MusicList.Keys)
        {
            CompleteMusicInfo temp = tempComplete.MusicList[item];
            if (m_CurQuestItem != null && temp != null)
            {
                uint totalTimes = m_CurQuestItem.GetTargetTimes(temp.MusicID);
                if (totalTimes != temp.CompleteCount)
                {
                    musicInfo = temp;
                    break;
                }
            }
        }

        return musicInfo;
    }

    /// <summary>
    /// Sends the select music.
    /// </summary>
    /// <param name="mSongID">M song I.</param>
    /// <param name="mSongMode">M song mode.</param>
    /// <param name="mSongLevel">M song level.</param>
    /// <param name="choosedScene">Choosed scene.</param>
    void SendSelectMusic(short mSongID, byte mSongMode, byte mSongLevel, byte choosedScene)
    {
        // The message fields are filled inside the callback that MsgSender invokes, and the
        // success and failure reply types are passed along with the send.
        MsgSender.SendMsg<GameMsg_C2S_ChangeMusicInfo>(new Callback<GameMsg_C2S_ChangeMusicInfo>(msg =>
        {
            if (msg != null)
            {
                msg.m_nScene = choosedScene;
                msg.m_nMusic = mSongID;
                msg.m_nMode = mSongMode;
                msg.m_nLevel = mSongLevel;
                msg.m_nRoomType = (byte)RoomData.RoomType;
            }
        }), GameMsgType.MSG_S2C_ChangeMusicInfoSuc, GameMsgType.MSG_S2C_ChangeMusicInfoFail);
    }

    /// <summary>
    /// Reward information slot when clicked to see the next reward
    /// </summary>
    void OnClickNext()
    {
        if (m_RewardOverlapped != null)
        {
            m_RewardOverlapped.ShowNext();
        }
    }

    /// <summary>
    /// Reward information slot when clicked to see the previous reward
    /// </summary>
    void OnClickPre()
    {
        if (m_RewardOverlapped != null)
        {
            m_RewardOverlapped.ShowPre();
        }
    }

    void OnClickGetReward()
    {
        if (m_MiShuCtrl != null && m_CurQuestItem != null)
        {
            RewardWithVipWndParam tempData = GetShowRewardData();

            // The confirm text is built at most once per loaded quest, and an empty string records
            // that no confirmation is needed.
            if (m_ConfirmStr == null)
            {
                m_ConfirmStr = GetRewardConfirmString(m_CurQuestDoc);
                if (m_ConfirmStr == null)
                {
                    m_ConfirmStr = string.Empty;
                }
            }
            if (string.IsNullOrEmpty(m_ConfirmStr))
            {
                // With no confirm text the reward is requested at once. Otherwise the request is
                // sent only when the player answers yes, using the reward data captured at click
                // time.
                m_MiShuCtrl.RequestGetReward(m_CurQuestItem.m_nQuestID, tempData);
            }
            else
            {
                TipsBoxMgr.ShowYesNoTipsBox(m_ConfirmStr,
                () =>
                {
                    m_MiShuCtrl.RequestGetReward(m_CurQuestItem.m_nQuestID, tempData);
                }
                 );
            }
        }
    }

    void ClearDailyRewardData()
    {
        DailyRewardItem tempItem = null;
        if (m_RewardOverlapped != null && m_RewardOverlapped.Unit != null && m_RewardOverlapped.Unit.ItemMgr != null)
        {
            // Every tile in the grid's item cache that carries a DailyRewardItem is cleared,
            // including tiles that are not currently shown.
            var grid = m_RewardOverlapped.Unit.ItemMgr.ItemCache;
            if (grid != null)
            {
                for (int i = 0; i < grid.ItemList.Count; i++)
                {
                    tempItem = grid.ItemList[i].GetComponent<DailyRewardItem>();
                    if (tempItem != null)
                    {
                        tempItem.ClearData();
                    }
                }
            }
        }
    }
    #endregion Button Handler
}
