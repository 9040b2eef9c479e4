/*
 * Byte code sets for the handbook: effect levels, cloth type filters and sort orders.
 */
namespace LoveDance.Client.Logic.Handbook
{
    /// <summary>
    /// Lv1 to Lv6 equal their level numbers, and All comes after them at 7.
    /// </summary>
    public enum EffectLevel : byte
    {
        None = 0, 
        Lv1 = 1,
        Lv2 = 2,
        Lv3 = 3,
        Lv4 = 4,
        Lv5 = 5,
        Lv6 = 6,
        All = 7,
    }

    /// <summary>
    /// Suit is 12, after All = 11, so a range that ends at All leaves Suit out.
    /// </summary>
    public enum HandbookClothTypeFilter : byte
    {
        Begin = 0,
        Hair = 1,
        Coat = 2,
        Pant = 3,
        Shoes = 4,
        Hand = 5,
        Wing = 6,
        Badge = 7,
        Other = 8,
        WeddingRing = 9,
        Tattoo = 10,
        All = 11,
        Suit = 12,
    }

    public enum HandbookSortType : byte
    {
        NewFront = 0,       //时间排序，新在前
        OldFront = 1,       //时间排序，老在前
        Like = 2,           //点赞排序
        Dislike = 3,        //点踩排序
        Collect = 4,        //收藏排序
    }
  
}
