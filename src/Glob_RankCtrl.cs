/*
 * Rank list popup. The caller sets Rule, RankInfos, SpriteNamePatterns and RewardsTitle, then
 * calls Show, which activates the object and fills the grid and labels; closing deactivates it and
 * invokes OnClose.
 */
using System.Collections.Generic;

using LoveDance.Client.Common;

public class Glob_RankCtrl : UnityEngine.MonoBehaviour
{
    [UnityEngine.SerializeField]
    private OverlappedGrid m_GridRankList;
    [UnityEngine.SerializeField]
    private UILabel m_LblRule;
    [UnityEngine.SerializeField]
    private UILabel m_LblRewardsTitle;

    /// <summary>
    /// 规则说明内容
    /// </summary>
    public string Rule
    {
        get;
        set;
    }

    /// <summary>
    /// 排行榜Item的排名图案格式串
    /// </summary>
    public string[] SpriteNamePatterns
    {
        get;
        set;
    }

    /// <summary>
    /// 真正需要显示的排行榜描述
    /// </summary>
    public IList<IRankRewardInfo> RankInfos
    {
        get;
        set;
    }

    /// <summary>
    /// 说明其它类型奖励文字
    /// </summary>
    public string RewardsTitle
    {
        get;
        set;
    }

    /// <summary>
    /// 当闭合排行榜窗口的时候的回调
    /// </summary>
    public Callback OnClose
    {
        get;
        set;
    }


    private bool IsShow
    {
        set
        {
            gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// 显示排行榜
    /// </summary>
    public void Show()
    {
        IsShow = true;

        if (m_GridRankList != null)
        {
            // The patterns go to the grid along with the rank infos; Glob_RankItem reads such a
            // string array as a single-rank pattern followed by a range pattern.
            m_GridRankList.RefreshGrid<IRankRewardInfo>(RankInfos, SpriteNamePatterns);
        }
        UIUtils.LabelShow(m_LblRule, Rule);
        // A null rewards title leaves that label unchanged, while the rule label is always set.
        if (RewardsTitle != null)
        {
            UIUtils.LabelShow(m_LblRewardsTitle, RewardsTitle);
        }
    }

    private void OnClickClose()
    {
        IsShow = false;
        if (OnClose != null)
        {
            OnClose();
        }
    }
}
