/*
 * Holds one shop good. doDecode reads seven wire fields in a fixed order, then looks the item up
 * by its id. ShowPrice picks the price to display, and Repalce lets an update overwrite a good
 * while it keeps its place in the client's order.
 */
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;

namespace LoveDance.Client.Network.Mall
{
    /// <summary>
    /// 商城中的一件商品：物品、付款方式、价格和状态
    /// </summary>
    public class MallGood
    {
        /// <summary>
        /// 物品ID
        /// </summary>
        public uint m_nType;

        /// <summary>
        /// 物品表中的物品信息，表中没有时为空
        /// </summary>
        public CItemInfo m_ItemInfo;

        /// <summary>
        /// 付款方式（Pay_Type）
        /// </summary>
        public byte m_nPayType;
        /// <summary>
        /// The full price in the pay type's currency; ShowPrice falls back to it whenever there is
        /// no discount.
        /// </summary>
        public uint m_nPrice;

        /// <summary>
        /// 打折后的价格，0为不打折
        /// </summary>
        public uint m_nDiscountPrice;

        /// <summary>
        /// 商品状态，1为新品
        /// </summary>
        public byte m_nState;
        /// <summary>
        /// Read from the wire and given out through IsPrecious.
        /// </summary>
        public bool m_bPrecious;

        /// <summary>
        /// 大于0时是儿童商店的商品
        /// </summary>
        public byte m_nIsChildData;

        /// <summary>
        /// 客户端收到商品的顺序
        /// </summary>
        public int m_nSortedIndex;

        /// <summary>
        /// 珍品：只能用M币购买，不参与普通的排序和推荐
        /// </summary>
        public bool IsPrecious
        {
            get { return m_bPrecious; }
        }

        /// <summary>
        /// 显示的价格，打折时为折后价
        /// </summary>
        public uint ShowPrice
        {
            // Example: price 100 with discount price 80 shows 80; with discount price 0 it shows
            // 100.
            get { return m_nDiscountPrice > 0 ? m_nDiscountPrice : m_nPrice; }
        }

        /// <summary>
        /// 顺序：物品ID uint，付款方式byte，价格uint，折后价uint，状态byte，珍品bool，儿童商品byte
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_nType = DataIn.GetUInt();
            m_nPayType = DataIn.GetByte();
            m_nPrice = DataIn.GetUInt();
            m_nDiscountPrice = DataIn.GetUInt();
            m_nState = DataIn.GetByte();
            m_bPrecious = DataIn.GetBool();
            m_nIsChildData = DataIn.GetByte();
            // Must come after m_nType is read, since the lookup uses that id; the wire gives no
            // item info of its own.
            m_ItemInfo = ItemDataMgr.GetByID(m_nType);
        }

        /// <summary>
        /// 商品更新时用新的数据替换，客户端的顺序不变
        /// </summary>
        public void Repalce(MallGood other)
        {
            // Every field except m_nSortedIndex is copied, and the item info is reused from other
            // rather than looked up again.
            m_nType = other.m_nType;
            m_ItemInfo = other.m_ItemInfo;
            m_nPayType = other.m_nPayType;
            m_nPrice = other.m_nPrice;
            m_nDiscountPrice = other.m_nDiscountPrice;
            m_nState = other.m_nState;
            m_bPrecious = other.m_bPrecious;
            m_nIsChildData = other.m_nIsChildData;
        }
    }
}
