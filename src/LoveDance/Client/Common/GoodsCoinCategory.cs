/*
 * Currency categories of goods; ALL is zero, the default value.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 商品货币分类
    /// </summary>
    public enum GoodsCoinCategory
    {
        ALL = 0,
        MB = 1,
        GlodCoin = 2,
    }
}
