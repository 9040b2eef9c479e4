namespace LoveDance.Client.Common
{
    /// <summary>
    /// 商品分类
    /// </summary>
    public enum GoodsType
    {
        NONE = 0,
        Type_DressUp = 1,
        VEHICLE = 2,
        ChildAll = 3,
        Child_Food = 4,
        Child_Play = 5,
        Child_Study = 6,
        Child_NONE = 7,  // 儿童商品分类的上限
    }
}
