/*
 * Payment ways for goods, stored as a byte. Option 4 pays with bound M coin plus gold coupons.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 商品付款方式
    /// </summary>
    public enum Pay_Type : byte
    {
        MB = 1,
        GlodCoin = 2,
        MBbind = 3,
        MBbindAndGlodCoinPencent = 4,  // 绑定M币加金券
    }
}
