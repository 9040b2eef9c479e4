using System;
using LoveDance.Client.Common;

/// <summary>
/// The theme activity config. Its reply (MSG_S2C_ThemeActivity_ConfigRes) carries no values, as
/// its processors read none, so nothing fills the config and it keeps this default state.
/// </summary>
public class ThemeActivityData
{
    //活动是否开启
    public static bool m_nIsOpen = false;

    //本次进游戏后还没打开过
    public static bool m_nFirstInGame = true;

    //活动类型（主题活动界面的页）
    public static int m_ActivityType = 0;

    //排行榜开启：0 不开 1 收集 2 消费 3 都开
    public static int m_isOpenRank = 0;

    //活动开始、结束时间
    public static DateTime m_nStartTime = DateTime.MinValue;
    public static DateTime m_nEndTime = DateTime.MinValue;

    //收集物品名
    public static string m_ItemName = string.Empty;

    //活动图片名
    public static string m_strActivityPicure = string.Empty;

    //活动奖励
    public static CommonFunc.RewardParam m_RewardParam = null;

    //是否有未领取的奖励
    public static bool HasUnAward()
    {
        return false;
    }
}
