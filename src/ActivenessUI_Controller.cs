/*
 * Shows the player's daily and weekly activeness scores, a progress bar and one reward marker per
 * daily threshold, and keeps them in step with server replies. InitActivenessUI fills the labels,
 * binds the fixed week reward slots, then creates a reward view for each entry in ActivenessData's
 * daily list and sizes the bar. The handlers registered in Start redraw everything on a data
 * update, and on a successful claim refresh one reward view and open the reward window. The reward
 * views are stored by reward index, and their thresholds are kept in a second list.
 * ClearActiveness empties both.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Reward;
using LoveDance.Client.Logic.Activeness;
using LoveDance.Client.Data.Tips;

public class ActivenessUI_Controller : NetMonoBehaviour
{
    [SerializeField]
    private UIDraggablePanel m_ActivenessPanel = null;
    [SerializeField]
    private GameObject m_LsitParents = null;
    [SerializeField]
    private GameObject m_ListItemObj = null;
    [SerializeField]
    private GameObject m_CurScoreObj = null;
    [SerializeField]
    private UILabel m_CurScoreLabel = null;
    [SerializeField]
    private ActivenessReward[] m_WeekRewardItems = null;
    [SerializeField]
    private UILabel m_WeekActiveness = null;
    [SerializeField]
    private UILabel m_DailyActiveness = null;
    [SerializeField]
    private UISprite m_ProgressSprite = null;
    [SerializeField]
    private UISprite m_ProgressBg = null;

    [SerializeField]
    private Vector3 m_InitialPos = Vector3.zero;

    /// <summary>
    /// Pixels per activeness point. The same factor sets the bar width, the score marker position,
    /// each reward item's offset and the background length, so all of them stay on one scale.
    /// </summary>
    private float m_EveryLangth = 4;
    /// <summary>
    /// Set to 0 in Awake.
    /// </summary>
    public ushort CurrentSelectedRewardIndex
    {
        get;
        set;
    }
    /// <summary>
    /// Keyed by ActivenessRewardInfo.Index, not by the item's position in the list; UpdateReward
    /// looks items up by that index.
    /// </summary>
    private Dictionary<ushort, ActivenessReward> m_RewardCtrlsDic = new Dictionary<ushort, ActivenessReward>();
    /// <summary>
    /// Thresholds of the daily rewards, used by SetProgress to hide the score marker when the
    /// current score equals a threshold exactly.
    /// </summary>
    private List<uint> m_MinActivenessList = new List<uint>();
    public void Awake()
    {
        CurrentSelectedRewardIndex = 0;
    }
    private void Start()
    {
        // Each handler refreshes views built by InitActivenessUI, so replies that arrive before it
        // only update the labels and the progress bar.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetActivenessDataRes, UpdateActivenessData);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetActivenessRewardRes, GetRewardRes);       
    }
    public void InitActivenessUI()
    {
        // The week slots are bound before the daily list is built. SetProgress runs at the end of
        // InitRewardsViewList, after the thresholds and the background width have been set.
        UpdateActivenessValue();
        InitWeekRewardViewList();
        InitRewardsViewList();
    }

    //updateValue
    private void UpdateActivenessValue()
    {
        if (m_DailyActiveness != null)
        {
            m_DailyActiveness.text = ActivenessData.DayActiveness.ToString();
        }
       
        if(m_WeekActiveness != null)
        {
            m_WeekActiveness.text = ActivenessData.WeekActiveness.ToString();
        }
        if (m_CurScoreLabel != null)
        {
            m_CurScoreLabel.text = ActivenessData.DayActiveness.ToString();
        }
    }
    /// <summary>
    /// The bar width is the day score times m_EveryLangth, capped at the background width; the
    /// score marker sits that far right of m_InitialPos. For example, a score of 25 gives 25*4 =
    /// 100, so with a background of 480 the bar is 100 wide and the marker is at m_InitialPos.x +
    /// 100.
    /// </summary>
    private void SetProgress()
    {
        if (m_ProgressSprite != null && m_CurScoreObj != null)
        {
            int value = ActivenessData.DayActiveness;
            float width = 0;
            if (value == 0)
            {
                // A score of 0 gives a width of 1 rather than 0, so the sprite's scale is never
                // zero.
                width = 1;
            }
            else
            {
                width = (value * m_EveryLangth);
            }
            if (width > m_ProgressBg.transform.localScale.x)
            {
                width = m_ProgressBg.transform.localScale.x;
            }
            Vector3 scale = m_ProgressSprite.transform.localScale;
            m_ProgressSprite.transform.localScale = new Vector3(width, scale.y, scale.z);
            float x = m_InitialPos.x + width; 
            m_CurScoreObj.transform.localPosition = new Vector3(x, m_CurScoreObj.transform.localPosition.y, m_CurScoreObj.transform.localPosition.z);

            // When the score lands exactly on a reward threshold the marker is hidden, and is
            // shown again for any other value.
            if (m_MinActivenessList.Contains((uint)ActivenessData.DayActiveness))
            {
                m_CurScoreObj.SetActive(false);
            }
            else
            {
                m_CurScoreObj.SetActive(true);
            }
        }


    }
    /// <summary>
    /// Each item is placed downward at -(m_EveryLangth * MinActiveness). For example, a threshold
    /// of 50 puts it at local y -200. Items are named from RewardItem1, counting from one.
    /// </summary>
    private void InitRewardsViewList()
    {
        if (m_ListItemObj != null && m_LsitParents != null)
        {
            List<ActivenessRewardInfo> list = ActivenessData.GetActivenessRewardsList();
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                ActivenessRewardInfo info = list[i];
                if (info != null)
                {
                    // The threshold is recorded even when the clone is later destroyed for lacking
                    // an ActivenessReward.
                    m_MinActivenessList.Add(info.MinActiveness);
                    GameObject obj = GameObject.Instantiate(m_ListItemObj) as GameObject;
                    if (obj != null)
                    {
                        obj.name = "RewardItem" + (i + 1);
                        obj.transform.parent = m_LsitParents.transform;
                        obj.SetActive(true);
                        obj.transform.localPosition = new Vector3(0, -(m_EveryLangth * info.MinActiveness), 0);

                        // The template's scale is copied back after parenting, so the clone keeps
                        // its template size under the new parent.
                        obj.transform.localScale = m_ListItemObj.transform.localScale;
                        ActivenessReward reward = obj.GetComponent<ActivenessReward>();
                        if (reward != null)
                        {
                            reward.RewardInfo = info;
                            reward.ActivenessViewCtrl = this;
                            reward.UpdateView();
                            GlobalFunc.SetFont(reward.gameObject);
                            // Dictionary.Add throws on a repeated index, so calling this again
                            // without ClearActiveness first fails here.
                            m_RewardCtrlsDic.Add(info.Index, reward);
                        }
                        else
                        {
                            GameObject.Destroy(obj);//没有奖励组件的物体是无效的
                        }
                    }
                    // The background length comes only from the last list entry, plus 20 points of
                    // margin. For example, a last threshold of 100 gives 4*(100+20) = 480, which
                    // also becomes the cap in SetProgress.
                    if (i == count-1)
                    {
                        Vector3 scale = m_ProgressBg.transform.localScale;
                        m_ProgressBg.transform.localScale = new Vector3(m_EveryLangth*(info.MinActiveness+20f), scale.y, scale.z);
                    }
                }
            }
            SetProgress();
        }

        else
        {
            Debug.LogError("ActivenessUI InitRewardsViewList Null Error !");
        }
    }

    /// <summary>
    /// Binds week rewards to the serialized slots by position: slot i gets list entry i. The list
    /// must therefore hold at least as many entries as there are slots.
    /// </summary>
    private void InitWeekRewardViewList()
    {
        List<ActivenessRewardInfo> list = ActivenessData.GetWeekRewardList();
        if (list != null)
        {
            for (int i = 0; i < m_WeekRewardItems.Length; i++)
            {
                m_WeekRewardItems[i].RewardInfo = list[i];
                m_WeekRewardItems[i].ActivenessViewCtrl = this;
                m_WeekRewardItems[i].UpdateView();
            }
        }
    }

    /// <summary>
    /// Destroys every daily reward view and forgets the thresholds, so InitActivenessUI can rebuild
    /// from scratch. The week slots are left as they are.
    /// </summary>
    public void ClearActiveness()
    {
        // Keys are copied to an array first, so the loop does not enumerate the dictionary itself
        // while each reward destroys itself.
        List<ushort> dicNameList = new List<ushort>(m_RewardCtrlsDic.Keys);
        ushort[] keys = dicNameList.ToArray();
        int count = keys.Length;
        for (int i = count - 1; i >= 0; i--)
        {
            m_RewardCtrlsDic[keys[i]].DestroySelf();
        }
        m_RewardCtrlsDic.Clear();
        m_MinActivenessList.Clear();
    }
    private void UpdateActivenessData(GameMsgBase msgBase)
    {
        UpdateActivenessValue();
        SetProgress();
        // Every reward view re-reads its own state. This handler does not look at the message
        // contents.
        foreach (ushort key in m_RewardCtrlsDic.Keys)
        {
            ActivenessReward rewardCtrl = m_RewardCtrlsDic[key];
            rewardCtrl.UpdateView();
        }
        if (m_WeekRewardItems!=null)
        {
            for (int i = 0; i < m_WeekRewardItems.Length;i++)
            {
                m_WeekRewardItems[i].UpdateView();
            }
        }
    }

    private void GetRewardRes(GameMsgBase msgBase)
    {
        GameMsg_S2C_GetActivenessRewardRes msg = msgBase as GameMsg_S2C_GetActivenessRewardRes;
        // Nothing happens unless the reply carries an empty error string.
        if (msg != null && string.IsNullOrEmpty(msg.Error))
        {
            ActivenessRewardInfo info = null;
            if (msg.IsWeekReward)
            {
                // The view is refreshed before the window opens. The week path uses the index as
                // an array position, while the daily path uses it as a dictionary key.
                UpdateWeekReward(msg.Index);
                info = ActivenessData.GetWeekRewardByIndex(msg.Index);
            
            }
            else
            {
                UpdateReward(msg.Index);
                info = ActivenessData.GetRewardByIndex(msg.Index);
            }

            
            if (info != null)
            {
                RewardWndParam param = new RewardWndParam();
                param.m_type = RewardWndType.ActivenessReceiveReward;
                param.m_str = SystemTips.GetTipsContent("Activeness_RewardDetail_Title");
                param.SetReward(info.RewardElemList);
                param.AddMoney(Money_Type.GoldCoin, info.Money);
                param.AddMoney(Money_Type.MBbind, info.BindMCoin);
                // The reward's threshold is passed as text through m_ReservedData.
                param.m_ReservedData = info.MinActiveness.ToString();
                UIMgr.ShowUISync(UIFlag.ui_reward, param);
            }

        }
    }

    private void UpdateReward(ushort index)
    {
        if (m_RewardCtrlsDic.ContainsKey(index))
        {
            ActivenessReward reward = m_RewardCtrlsDic[index];
            reward.UpdateView();
        }
        else
        {
            Debug.LogError("Update Reward Error : invalid index !");
        }
    }
    private void UpdateWeekReward(ushort index)
    {
        // The index is unsigned, so only the upper bound needs checking.
        if (index < m_WeekRewardItems.Length)
        {
            ActivenessReward reward = m_WeekRewardItems[index];
            reward.UpdateView();
        }
        else
        {
            Debug.LogError("Update Reward Error : invalid index !");
        }
    }
}
