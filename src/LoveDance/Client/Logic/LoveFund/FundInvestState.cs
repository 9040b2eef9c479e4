/*
 * One-byte investment state; LoveFundData.IsShow checks for HasInvestReward.
 */
namespace LoveDance.Client.Logic.LoveFund
{
    //恋爱基金投资状态
    public enum FundInvestState : byte
    {
        None = 0,
        HasInvestReward,            //有投资奖励可领
    }
}
