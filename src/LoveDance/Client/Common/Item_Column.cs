/*
 * Bag columns, stored as a byte: usable items (1), cloth capsules (2) and child props (3).
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 背包栏
    /// </summary>
    public enum Item_Column : byte
    {
        ItemBagColumn_Expandable = 1,  // 可用道具
        ItemBagColumn_ClothCapsule = 2,
        ItemBagColumn_ChildPorps = 3,
    }
}
