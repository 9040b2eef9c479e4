/*
 * Byte code sets for mall sort order and for special sales and their states.
 */
namespace LoveDance.Client.Logic.Mall
{
    /// <summary>
    /// SortType_Begin and SortType_Default share 0, and SortType_End counts on to 5, so Begin to
    /// End bounds the values 0 to 4.
    /// </summary>
    public enum SortType : byte
    {
        SortType_Begin = 0,
        SortType_Default = 0,
        SortType_Price_UP = 1,
        SortType_Price_Down = 2,
        SortType_Fashion_UP = 3,
        SortType_Fashion_Down = 4,
        SortType_End,
    }

    public enum MallSpecialSearchType : byte
    {
        None,
        GroupBuying,
        LimitedEdition,
        Auction,
    }

    public enum MallSpecialState : byte
    {
        None,
        ComingSoon,
        OnSale,
        Finished,
    }
}
