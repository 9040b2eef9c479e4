/*
 * Shows one rank bracket and its rewards in an overlapped grid. The bracket is drawn as an atlas
 * sprite whose name is built from the patterns received in SetOverlappedItemCtrl. When the atlas
 * has no sprite of that name, the bracket is drawn as text. Rewards go to a nested grid that is
 * rebuilt only when the list reference changes.
 */
using System.Collections.Generic;

using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;

public class Glob_RankItem : OverlappedItemBase
{
    /// <summary>
    /// Marks an open-ended rank; ParseIndex shows it as the All_RankInfinity tip text instead of
    /// -1.
    /// </summary>
    private const int INFINITY = -1;

    [SerializeField]
    private UISprite m_SprRank;
    [SerializeField]
    private UILabel m_LblRank;
    [SerializeField]
    private OverlappedGrid m_RewardGrid;
    [SerializeField]
    private UIOverlappedContents m_Content;

    private IRankRewardInfo m_Data;
    private IList<object> m_RewardList;
    private string m_SinglePattern;
    private string m_FromToPattern;

    public override UIOverlappedContents OverlappedContents
    {
        get { return m_Content; }
    }

    public override void InitItem(object data)
    {
        m_Data = data as IRankRewardInfo;
        RefreshItem();
    }

    public override void RefreshItem()
    {
        if (m_Data != null)
        {
            //名称
            SetIndex(m_Data.Begin, m_Data.End);
            //物品列表
            RefreshRewards(m_Data.RewardList);
        }
        else
        {
            // With no data, the item first shows the open rank, then SetRankIndex replaces it with
            // an empty text label, and the reward grid is given null.
            SetIndex(INFINITY, INFINITY);
            SetRankIndex(null, true);
            RefreshRewards(null);
        }
    }

    public override void DestroyItem()
    {
        // Dropping the reference makes the next RefreshRewards rebuild the grid even when it gets
        // the same list.
        m_RewardList = null;
    }

    /// <summary>
    /// 传入的第一个元素为仅为一个排行信息时显示的信息格式串
    /// 传入的第二个元素为为一段排行信息时显示的信息格式串
    /// </summary>
    /// <param name="ctrl"></param>
    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        string[] abstractPatterns = ctrl as string[];
        if (abstractPatterns != null)
        {
            if (abstractPatterns.Length > 0)
            {
                m_SinglePattern = abstractPatterns[0];
            }
            if (abstractPatterns.Length > 1)
            {
                m_FromToPattern = abstractPatterns[1];
            }
        }
    }

    protected void RefreshRewards(IList<object> rewards)
    {
        if (m_RewardGrid != null)
        {
            // The same reference only refreshes the grid state; a different reference rebuilds the
            // grid.
            if (m_RewardList != rewards)
            {
                m_RewardList = rewards;
                m_RewardGrid.RefreshGrid(m_RewardList, m_Content);
            }
            else
            {
                m_RewardGrid.RefreshState();
            }
        }
    }

    protected virtual void SetIndex(int begin, int end)
    {
        // Begin 4 and end 10 use the range pattern with "4" and "10"; begin 1 and end 1 use the
        // single pattern with "1" twice.
        string atlasSpriteName = SystemTips.GetTipsContent(
            begin == end ? m_SinglePattern : m_FromToPattern,
            ParseIndex(begin),
            ParseIndex(end)
        );

        // A name the atlas lacks is treated as no sprite, so the bracket falls through to the text
        // label.
        if (m_SprRank == null || m_SprRank.atlas == null || m_SprRank.atlas.GetSprite(atlasSpriteName) == null)
        {
            atlasSpriteName = null;
        }
        if (!string.IsNullOrEmpty(atlasSpriteName))
        {
            UIUtils.SetActive(m_LblRank, false);
            UIUtils.SetActive(m_SprRank, true);
            UIUtils.SpriteShow(m_SprRank, atlasSpriteName);
        }
        else
        {
            string fmt = null;
            // Text fallback: an open end uses All_RankLast, a single rank shows the number itself,
            // and a range uses All_RankBetween, each given both indices.
            if (end == INFINITY)
            {
                fmt = "All_RankLast";
            }
            else if (begin == end)
            {
                fmt = ParseIndex(begin);
            }
            else
            {
                fmt = "All_RankBetween";
            }
            UIUtils.LabelShow(m_LblRank, fmt, ParseIndex(begin), ParseIndex(end));
            UIUtils.SetActive(m_LblRank, true);
            UIUtils.SetActive(m_SprRank, false);
        }
    }

    private string ParseIndex(int index)
    {
        return index != INFINITY ? index.ToString() : SystemTips.GetTipsContent("All_RankInfinity");
    }

    protected void SetRankIndex(string rankIndex, bool isTxt)
    {
        if (isTxt)
        {
            UIUtils.SetActive(m_LblRank, true);
            UIUtils.SetActive(m_SprRank, false);
            UIUtils.LabelShow(m_LblRank, rankIndex);
        }
        else
        {
            UIUtils.SetActive(m_SprRank, true);
            UIUtils.SetActive(m_LblRank, false);
            UIUtils.SpriteShow(m_SprRank, rankIndex);
        }
    }
}
