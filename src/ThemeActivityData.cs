using System;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Activity;

/// <summary>
/// The theme activity config, as the server's MSG_S2C_ThemeActivity_ConfigRes gives it
/// (ActivityLogic fills it); until then the activity is not on.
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

    /// <summary>
    /// Takes the server's config; a closed activity keeps the rest as it was.
    /// </summary>
    public static void RefreshConfig(GameMsg_S2C_ThemeActivity_ConfigRes msg)
    {
        m_nIsOpen = msg.m_bIsOpen;
        if (!msg.m_bIsOpen)
        {
            return;
        }
        m_ActivityType = msg.m_nActivityType;
        m_isOpenRank = msg.m_nIsOpenRank;
        m_nStartTime = CommonFunc.GetDateTimeByUnsignedInt32From1970(msg.m_nStartTime);
        m_nEndTime = CommonFunc.GetDateTimeByUnsignedInt32From1970(msg.m_nEndTime);
        m_ItemName = msg.m_strItemName;
        m_strActivityPicure = msg.m_strActivityPicture;
        m_RewardParam = new CommonFunc.RewardParam(msg.m_listItem, msg.m_listNumerical);
    }

    //是否有未领取的奖励
    public static bool HasUnAward()
    {
        return false;
    }
}
