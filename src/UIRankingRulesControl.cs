using UnityEngine;

/// <summary>
/// 排行榜规则和奖励界面，服务器回复奖励信息后由UIRankingDetailControl打开
/// No message decodes that reply (MSG_S2C_GetRankingRewardInfoSuc), so the window has no reward list or icons to show.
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
