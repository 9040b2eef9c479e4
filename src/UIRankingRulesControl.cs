using UnityEngine;

/// <summary>
/// 排行榜规则和奖励界面，服务器回复奖励信息后由UIRankingDetailControl打开
/// That reply (MSG_S2C_GetRankingRewardInfoSuc) carries no values, as its processor reads none, so the window has no reward list or icons to show.
/// </summary>
public class UIRankingRulesControl : MonoBehaviour
{
    public void InitRulesWnd()
    {
    }

    /// <summary>
    /// 释放奖品图标
    /// </summary>
    public void ReleaseIcon()
    {
    }
}
