/*
 * Holds one numeric reward as a kind and an amount, both set in the constructor and only readable
 * afterwards. For example, (MCoin, 50) carries 50 M coins.
 */
namespace LoveDance.Client.Common
{
    public class NumericalInfoImpl : INumericalInfo
    {
        private ItemNumerical_Type m_CoinType;
        /// <summary>
        /// The amount as given; no range check is made, so zero or negative values are kept as they
        /// are.
        /// </summary>
        private int m_Value;

        public NumericalInfoImpl(ItemNumerical_Type coinType, int value)
        {
            m_CoinType = coinType;
            m_Value = value;
        }

        public ItemNumerical_Type CoinType
        {
            get { return m_CoinType; }
        }

        public int Value
        {
            get { return m_Value; }
        }
    }
}
