/*
 * Byte codes for titles of rewards that carry a VIP bonus; SelectionPraise (0) is the only value.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 带VIP奖励的标题
    /// </summary>
    public enum RewardWithVip_Title : byte
    {
        SelectionPraise = 0,
    }
}
