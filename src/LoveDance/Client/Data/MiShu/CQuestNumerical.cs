namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// A numerical reward a quest gives (experience, money, bound coins, contribution, VIP
    /// growth): its kind, its amount and whether it is the VIP part of the rewards.
    /// </summary>
    public class CQuestNumerical : INumericalInfo
    {
        public ItemNumerical_Type m_ItemType;
        public int m_nValue;
        public bool m_IsVIP;

        public CQuestNumerical(ItemNumerical_Type itemType, int value, bool isVIP)
        {
            m_ItemType = itemType;
            m_nValue = value;
            m_IsVIP = isVIP;
        }

        public ItemNumerical_Type CoinType
        {
            get { return m_ItemType; }
        }

        public int Value
        {
            get { return m_nValue; }
        }
    }
}
