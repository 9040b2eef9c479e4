namespace LoveDance.Client.Common
{
    /// <summary>
    /// The kind of a cost: the currencies lie between EGT_NONE and EGT_MAX, numbered as Money_Type
    /// numbers the same currencies; a value past EGT_MAX is an item id.
    /// </summary>
    public enum EGoodsType : uint
    {
        EGT_NONE = 0,
        EGT_MCOIN = 1,
        EGT_GOLD = 2,
        EGT_MBIND_MCOIN = 3,
        EGT_MAX = 4,
    }
}
