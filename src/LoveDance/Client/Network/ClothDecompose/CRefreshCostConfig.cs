/*
 * One refresh-cost tier: the refresh count, the currency as an int narrowed to a byte and cast to
 * Money_Type, and the currency value; a null buffer leaves all three untouched.
 */
using LoveDance.Client.Common; 

namespace LoveDance.Client.Network.ClothDecompose
{
    public class CRefreshCostConfig : IDoDecode
    {
        public int m_nRefreshCount;
        public Money_Type m_nCurrencyType;
        public int m_nCurrencyValue;
        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_nRefreshCount = DataIn.GetInt();
                m_nCurrencyType = (Money_Type)(byte)DataIn.GetInt();
                m_nCurrencyValue = DataIn.GetInt();
            }
        }
    }
}
