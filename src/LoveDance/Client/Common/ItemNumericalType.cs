/*
 * Numeric kinds a one-yuan purchase pays with; they carry the same numbers (1 to 3) as Money,
 * MCoin and MBCoin in ItemNumerical_Type.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 一元购的数值类型
    /// </summary>
    public enum ItemNumericalType
    {
        Money = 1,
        Mcoin = 2,
        BindMcoin = 3,
    }
}
