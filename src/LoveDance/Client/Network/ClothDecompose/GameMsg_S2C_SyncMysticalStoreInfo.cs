/*
 * Server sync of the mystical store: an array of CMysteriousShopConfig entries, each consuming its
 * own fields from the shared buffer, then the refresh count, a uint countdown and a remaining-rate
 * count as an int.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Network.ClothDecompose
{
    public class GameMsg_S2C_SyncMysticalStoreInfo : GameMsgBase
    {
        public CMysteriousShopConfig[] m_MallList;
        public int m_AlreadyRefreshCount;
        public uint m_CountDown;
        public int m_RateLeftCount;

        public GameMsg_S2C_SyncMysticalStoreInfo()
             : base( GameMsgType.MSG_S2C_SyncMysticalStoreInfo)
        { 
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_MallList = DataIn.GetArray<CMysteriousShopConfig>();
                m_AlreadyRefreshCount = DataIn.GetInt();
                m_CountDown = DataIn.GetUInt();
                m_RateLeftCount = DataIn.GetInt();
                return true;
            }
            return false;
        }
    }
}
