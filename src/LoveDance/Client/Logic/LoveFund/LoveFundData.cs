namespace LoveDance.Client.Logic.LoveFund
{
    /// <summary>
    /// The love fund state. No message or table carries it, so it keeps this default state.
    /// </summary>
    public class LoveFundData
    {
        //平台是否开放恋爱基金
        public static bool IsPlatformOpen = false;

        //基金是否已看过（不是新的）
        public static bool IsNewFund = false;

        //可领取的奖励数
        public static int RewardCount = 0;

        //当前投资状态
        public static FundInvestState CurInvestState = FundInvestState.None;

        //奖励是否已全部领完
        public static bool HasAllReward = false;

        /// <summary>
        /// Whether the fund has something to take: a reward, or the invest reward.
        /// </summary>
        public static bool IsShow()
        {
            return RewardCount > 0 || CurInvestState == FundInvestState.HasInvestReward;
        }
    }
}
