/*
 * Clothes positions for the one-yuan purchase, where NUM equals the one position before it.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 一元购服饰位置
    /// </summary>
    public enum ECLOTHES_POS_TYPE
    {
        ECLOTHES_POS_WEAR = 0,
        ECLOTHES_POS_NUM = 1,
    }
}
