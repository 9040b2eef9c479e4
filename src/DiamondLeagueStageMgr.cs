/*
 * Drives the diamond league stage panel: it shows the description and date text for the current
 * stage and schedule, switches the stage sprites, and enables the challenge and entry buttons.
 * Awake caches m_Overviews by stage name, so it must run before DoInitUI or SetString. DoInitUI
 * does nothing if no overview was cached. Both button clicks send the same challenge-room request
 * and wait for its reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.DiamondLeague;
using LoveDance.Client.Logic.DiamondLeague;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Network;
using LoveDance.Client.Network.DiamondLeague;


public class DiamondLeagueStageMgr : MonoBehaviour
{

    #region Unity 配置面板参数

    /// <summary> 古冢所场景Id </summary>
    [SerializeField]
    private int m_SceneId = 3;

    /// <summary> 竞钻联赛说明配置表 </summary>
    [SerializeField]
    private DiamondLeagueOverview[] m_Overviews = null;

    /// <summary> 竞钻联赛说明文本 </summary>
    [SerializeField]
    private UILabel m_OverviewLbl = null;

    /// <summary> 竞钻联赛时段文本 </summary>
    [SerializeField]
    private UILabel m_DurationLbl = null;

    /// <summary> 挑战按钮 </summary>
    [SerializeField]
    private UIImageButton m_ChallengeBtn = null;

    /// <summary> 报名/进入按钮 </summary>
    [SerializeField]
    private UIImageButton m_EntryBtn = null;

    /// <summary> 挑战次数格式 </summary>
    [SerializeField]
    private string m_ChallengeCountFormat = null;

    /// <summary> 挑战次数文本 </summary>
    [SerializeField]
    private UILabel m_ChallengeCount = null;

    /// <summary> 报名精灵 </summary>
    [SerializeField]
    private GameObject m_Signin = null;

    /// <summary> 报名精灵文本 </summary>
    [SerializeField]
    private UILabel m_SigninLbl = null;

    /// <summary> 投票精灵 </summary>
    [SerializeField]
    private GameObject m_Vote = null;

    /// <summary> 投票精灵文本 </summary>
    [SerializeField]
    private UILabel m_VoteLbl = null;

    /// <summary> 最后阶段精灵 </summary>
    [SerializeField]
    private GameObject m_Final = null;

    /// <summary> 最后阶段精灵文本 </summary>
    [SerializeField]
    private UILabel m_FinalLbl = null;
    /// <summary> 文本对象 </summary>
    [SerializeField]
    private UITexture m_Tex = null;

    /// <summary> 文本材质对象 </summary>
    [SerializeField]
    private Material m_TexMat = null;
    /// <summary> 时段界面文本颜色 </summary>
    [SerializeField]
    private Color m_InDurationColor = Color.white;

    /// <summary> 非时段界面文本颜色 </summary>
    [SerializeField]
    private Color m_OutDurationColor = Color.white;

    #endregion

    #region 成员变量

    /// <summary>
    /// Keyed by each overview's stage string; this has to match MatchStage.ToString() in SetString,
    /// and a duplicate stage keeps the later overview.
    /// </summary>
    private Dictionary<string, DiamondLeagueOverview> m_OverviewDict = new Dictionary<string, DiamondLeagueOverview>();

    #endregion

    #region MonoBehavior

    private void Awake()
    {
        // 根据 MatchStage 缓存配置表数据
        Array.ForEach(m_Overviews,
                view => m_OverviewDict[view.OverviewMatch] = view);

        if (m_Tex != null)
        {
            // 设置材质
            m_Tex.material = m_TexMat;
        }
    }

    #endregion

    #region 公共方法

    public void DoInitUI()
    {
        if (m_OverviewDict.Count > 0)
        {
            SetString(DiamondLeagueData.TimeInfo);
        }
    }

    /// <summary> 设置文本和按钮 </summary>
    public void SetString(DiamondTimeInfo timeInfo)
    {
        var stage = timeInfo.Stage;
        var schedule = timeInfo.Schedule;
        var matchStage = stage.ToString();

        DiamondLeagueOverview overview = null;
        // 匹配说明表与说明列名
        if(m_OverviewDict.TryGetValue(matchStage, out overview))
        {
            // 获取当前节点的赛程数据
            var curData = overview.GetMatchStage(schedule);
            // Returns before any sprite or button update when the stage has no entry for this
            // schedule; a stage with no overview at all skips only the text.
            if(curData == null)
            {
                return;
            }
            
            // 赋值说明文本
            UIUtils.LabelShow(m_OverviewLbl, curData.Overview);

            // 构造竞钻联赛时间数组对象
            var dateTimes = timeInfo.TimeList.ToArray();
            // The times are copied into an object array so each one becomes its own format
            // argument; for example, a Duration of "{0} ~ {1}" uses the first two times.
            var argus = new object[dateTimes.Length];
            for (int i = 0; i < dateTimes.Length; i++)
			{
                argus[i] = dateTimes[i];
			}

            // 格式化时间文本
            var dateText = string.Format(curData.Duration, argus);

            // 赋值日期文本
            UIUtils.LabelShow(m_DurationLbl, dateText);            
        }

        var selfCount = DiamondLeagueData.Count;
        // 更新精灵
        var enable = schedule == Schedule.Enterable;
        SetStage(stage, schedule);

        // 竞钻联赛赋值挑战按钮
        UIUtils.SetActive(m_ChallengeBtn, stage == MatchStage.Qualifiers);

        // 更新按钮状态
        UIUtils.SetActive(m_EntryBtn, stage > MatchStage.Qualifiers);
        // Both buttons also need at least one remaining attempt; with 0 left they stay disabled.
        UIUtils.SetButtonEnable(m_ChallengeBtn, enable && selfCount > 0);
        UIUtils.SetButtonEnable(m_EntryBtn, enable && selfCount > 0);

        // 赋值剩余次数
        UIUtils.SetActive(m_ChallengeCount, stage == MatchStage.Qualifiers && enable);
        // The format receives the remaining count and then the total count.
        UIUtils.LabelShow(m_ChallengeCount, string.Format(m_ChallengeCountFormat, selfCount, timeInfo.TotalCount));
    }

    public void SetChallengeBtn(bool value)
    {
        // Sets both buttons directly, without checking the stage or the remaining count.
        UIUtils.SetButtonEnable(m_ChallengeBtn, value);
        UIUtils.SetButtonEnable(m_EntryBtn, value);
    }

    #endregion

    #region 私有方法

    private void SetStage(MatchStage stage, Schedule schedule)
    {
        // 报名按钮
        var enable = schedule == Schedule.Enterable;
        var signin = stage == MatchStage.Qualifiers && enable;
        UIUtils.SetActive(m_Signin, signin);
        UIUtils.SetWidgetColor(m_SigninLbl, signin ? m_InDurationColor : m_OutDurationColor);

        // 投票按钮
        var vote = stage == MatchStage.Vote && enable;
        UIUtils.SetActive(m_Vote, vote);
        UIUtils.SetWidgetColor(m_VoteLbl, vote ? m_InDurationColor : m_OutDurationColor);

        // 最后阶段按钮
        var final = stage == MatchStage.Knockout && schedule >= Schedule.Stage1 && schedule <= Schedule.End
                 || stage > MatchStage.Knockout && schedule >= Schedule.Beming && schedule <= Schedule.End;
        UIUtils.SetActive(m_Final, final);
        UIUtils.SetWidgetColor(m_FinalLbl, final ? m_InDurationColor : m_OutDurationColor);
    }

    /* 点击 挑战按钮 */
    private void OnClickChallenge()
    {
        SendCreateRoomMsg();
    }

    /* 点击 进入房间 */
    private void OnClickEntry()
    {
        SendCreateRoomMsg();
    }

    private void SendCreateRoomMsg()
    {
        // Challenge and entry send the same request, which carries only the client's phone OS.
        NetworkMgr.SendMsg(new GameMsg_C2S_DiamondLeague_ChallengeRoom
        {
            mPhoneOS = CommonValue.PhoneOS
        });
        // Waits for the matching reply type after the request is sent.
        MsgWaitMgr.StartWaiting(GameMsgType.S2C_DiamondLeague_ChallengeRoom);
    }

    #endregion

}
