namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// One entry of the magic array's exchange list: its index, the exchange points (the exchange
    /// item) it costs, then the item it gives.
    /// </summary>
    public class MagicArrayExchangeInfo : IDoDecode
    {
        public ushort m_nIndex;
        public uint m_nLwCoinCount;
        public RewardItemElem m_ExchangeItem = new RewardItemElem();

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nIndex = DataIn.GetUShort();
            m_nLwCoinCount = DataIn.GetUInt();
            m_ExchangeItem.doDecode(DataIn);
        }
    }
}
