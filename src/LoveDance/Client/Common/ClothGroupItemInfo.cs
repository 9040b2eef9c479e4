/*
 * Plain pair of a part type and an item id, with no defaults.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 一套服饰中的一件：部位和物品ID
    /// </summary>
    public class ClothGroupItemInfo
    {
        public byte m_nType;
        public uint m_nItemID;
    }
}
