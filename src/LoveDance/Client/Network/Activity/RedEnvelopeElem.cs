namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// One rule of the red envelope activity: a top-up of m_RealMoney gives m_MoneyCount of the
    /// currency m_MoneyType (Money_Type).
    /// </summary>
    public class RedEnvelopeElem
    {
        public int m_RealMoney;
        public byte m_MoneyType;
        public int m_MoneyCount;

        /// <summary>
        /// Reads the top-up, the currency type, the amount given.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_RealMoney = DataIn.GetInt();
            m_MoneyType = DataIn.GetByte();
            m_MoneyCount = DataIn.GetInt();
        }
    }
}
