/*
 * Numeric reward kinds, numbered 1 to 9.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 数值类奖励
    /// </summary>
    public enum ItemNumerical_Type
    {
        Money = 1,  // 金券
        MCoin = 2,  // M币
        MBCoin = 3,  // 绑定M币
        EXP = 4,
        VipGrowth = 5,
        Growth = 6,
        FestivalExperience = 7,
        ChildExp = 8,
        Contribution = 9,
        /// <summary>
        /// These aliases reuse the numbers above, so GOLD equals Money (1); a switch cannot list an
        /// alias and its original as separate cases.
        /// </summary>
        MBindCoin = MBCoin,
        GOLD = Money,
        DIAMOND = MCoin,
        DIAMOND_BIND = MBCoin,
    }
}
