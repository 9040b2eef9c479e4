/*
 * A single shared sort setting for goods lists, starting at SortType_Begin.
 */
namespace LoveDance.Client.Logic.Mall
{
    /// <summary>
    /// 商品列表当前的排序方式
    /// </summary>
    public static class SortStateFitler
    {
        public static SortType SortState = SortType.SortType_Begin;
    }
}
