/*
 * Server reply with the mystical store refresh settings: the maximum daily refresh count as an
 * int, then an array of CRefreshCostConfig tiers read by GetArray; a null buffer returns false.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Network.ClothDecompose
{
    public class GameMsg_S2C_GetMysticalStoreInfoResult : GameMsgBase
    {
        public int m_MaxDailyRefreshCount;
        public CRefreshCostConfig[] m_listConfig;
        public GameMsg_S2C_GetMysticalStoreInfoResult()
            : base(GameMsgType.MSG_S2C_GetMysticalStoreInfoResult)
        { 
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_MaxDailyRefreshCount = DataIn.GetInt();
                m_listConfig = DataIn.GetArray<CRefreshCostConfig>();
                return true;
            }
            return false;
        }
    }
}
