/*
 * A read-only numerical reward: its ItemNumerical_Type kind and int amount.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 数值类奖励：种类和数量
    /// </summary>
    public interface INumericalInfo
    {
        ItemNumerical_Type CoinType { get; }

        int Value { get; }
    }
}
