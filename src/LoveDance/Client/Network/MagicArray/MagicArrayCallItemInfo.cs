namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// An item that pays for a magic array call: its type, how many a single call and ten calls
    /// take.
    /// </summary>
    public class MagicArrayCallItemInfo : IDoDecode
    {
        public uint m_nItemType;
        public ushort m_nItemCount;
        public ushort m_nItemCountTen;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nItemType = DataIn.GetUInt();
            m_nItemCount = DataIn.GetUShort();
            m_nItemCountTen = DataIn.GetUShort();
        }
    }
}
