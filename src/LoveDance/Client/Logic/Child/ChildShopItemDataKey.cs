/*
 * Value key pairing a goods category with a sort order, so each combination can map to its own
 * item list in a dictionary; Equals and GetHashCode both use only the two bytes.
 */
namespace LoveDance.Client.Logic.Child
{
    /// <summary>
    /// 儿童商店的商品列表按分类和排序方式存放
    /// </summary>
    public struct ChildShopItemDataKey
    {
        public byte m_GoodsType;
        public byte m_SortType;

        public ChildShopItemDataKey(byte goodsType, byte sortType)
        {
            m_GoodsType = goodsType;
            m_SortType = sortType;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ChildShopItemDataKey))
            {
                return false;
            }
            ChildShopItemDataKey other = (ChildShopItemDataKey)obj;
            return other.m_GoodsType == m_GoodsType && other.m_SortType == m_SortType;
        }

        public override int GetHashCode()
        {
            // The goods type fills bits 8 to 15 and the sort type bits 0 to 7, so every pair gets
            // a distinct hash; for example, type 3 with sort 2 gives 0x0302, which is 770.
            return (m_GoodsType << 8) | m_SortType;
        }
    }
}
