/*
 * Goods categories. The child categories run from 4 to 7, bounded by ChildAll at 3 and Child_NONE
 * at 8.
 */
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
        ChildAll = 3,  // 儿童商品的各分类从这里开始
        Child_Hair = 4,
        Child_Face = 5,
        Child_Cloths = 6,
        Child_Props = 7,
        Child_NONE = 8,  // 儿童商品分类的上限
    }
}
