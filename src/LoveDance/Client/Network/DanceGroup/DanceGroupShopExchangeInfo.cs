using LoveDance.Client.Network.Mall;

namespace LoveDance.Client.Network.DanceGroup
{
    /// <summary>
    /// One offer of the dance group shop. Wire order: index, the item given, a ushort count of
    /// items asked for, then the MB, gold coin and bound MB prices.
    /// </summary>
    public class DanceGroupShopExchangeInfo : MallExchangeInfoBase
    {
        public void DoDecode(NetReadBuffer DataIn)
        {
            m_nIndex = DataIn.GetUInt();
            m_ExchangeItem = DataIn.GetIDoDecode<RewardItemElem>();
            m_ListRequestItem = DataIn.GetList<RewardItemElem>();
            m_nMBCount = DataIn.GetUInt();
            m_nGoldCoin = DataIn.GetUInt();
            m_nBindMBCount = DataIn.GetUInt();
        }
    }
}
